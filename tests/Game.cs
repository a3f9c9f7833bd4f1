using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with a fresh PlayerPrefs file, and keeps what it prints.
/// The engine is one global state, so the game's statics carry over from test to test as in a run.
/// </summary>
public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter printed = new StringWriter();
	protected readonly string prefs = Path.GetTempFileName();

	protected Game(bool android = false)
	{
		PlayerPrefs.path = prefs;
		Console.SetOut(printed);
		Player.Start(android);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>
	/// Plays the typed lines and returns what was printed meanwhile.
	/// </summary>
	protected string Play(params string[] lines)
	{
		int from = printed.GetStringBuilder().Length;
		foreach (string line in lines)
			Player.Do(line);
		return printed.ToString().Substring(from);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool CueShown
	{
		get { return Get<MeshRenderer>("Cue").enabled; }
	}

	protected void TwoPlayers()
	{
		Play("Btn_Play", "wait 0.3", "Btn_2Player", "wait 0.3");
	}

	protected void Practice()
	{
		Play("Btn_Play", "wait 0.3", "Btn_PracticeMode", "wait 0.3");
	}

	/// <summary>
	/// Holds the shot button, releases it and lets the repeat of the shot run.
	/// </summary>
	protected string Shoot()
	{
		return Play("ShootBtnPressed", "wait 0.6", "ShootBtnReleased", "wait 0.2");
	}
}
