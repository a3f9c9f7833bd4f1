using System;
using UnityEngine;

/// <summary>
/// Starts the game and plays it by typed lines until the end of input or the quit. The argument
/// "android" runs it as the Android player.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Player.Start(args.Length > 0 && args[0] == "android");
		Console.WriteLine(Player.Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "")
				continue;
			try
			{
				Player.Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			Console.WriteLine(Player.Screen());
		}
	}
}
