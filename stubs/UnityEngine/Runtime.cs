// Stand-in for the Unity 4 engine (UnityEngine.dll): time, input, the player application, saved
// settings, resources and the log. The host fills Input for one frame and sets the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The last frame's length, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }

		public Vector2 position { get; set; }
	}

	/// <summary>
	/// What the host gives for the current frame; Engine.Frame clears it afterwards.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		internal static void Clear()
		{
			touches = new Touch[0];
			axes.Clear();
			keysDown.Clear();
			buttonsDown.Clear();
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		/// <summary>
		/// Set by the host: a desktop player unless it asks for Android.
		/// </summary>
		public static RuntimePlatform platform { get; set; }

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Loads the scene at the end of the frame, by name or build index.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = Engine.sceneNames[index];
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("page opened: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Ints kept in a small file, so settings survive a restart as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "EightBallPool", "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		/// <summary>
		/// The file; setting it reads the values again from there.
		/// </summary>
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return values;
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The prefab the host registered under that path, or null.
		/// </summary>
		public static Object Load(string path)
		{
			Object prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }

		public static int height { get { return 480; } }
	}

	/// <summary>
	/// Yielded by a coroutine: it resumes after that much scaled time.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
