// Stand-in for the Unity engine: time, screen, input, scene loading, saved values and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Input
	{
		internal static KeyCode? keyDown;
		internal static bool mouseDown, mouseUp, mouseHeld;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		/// <summary>
		/// Only button 0 can read as pressed here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>
		/// Prints the address where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string file;

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		/// <summary>Stand-in member: values are kept in this file, one key=value a line.</summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int at = line.IndexOf('=');
				if (at < 0) continue;
				string value = line.Substring(at + 1);
				values[line.Substring(0, at)] = int.TryParse(value, out int i) ? i : (object)value;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
