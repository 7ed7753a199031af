// Stand-in for the Unity engine (UnityEngine.Time, Input, KeyCode, Screen, PlayerPrefs, Application, Debug, Handheld, WaitForSeconds, attributes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Always the fixed step and unaffected by timeScale, which Unity multiplies in.
		/// </summary>
		public static float deltaTime => Host.Step;
		/// <summary>
		/// Counted in frames, not the wall-clock time Unity reports.
		/// </summary>
		public static float realtimeSinceStartup => Engine.Now;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27, O = 111 }

	public static class Input
	{
		public static Vector3 mousePosition => Host.MousePosition;
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.down;
		public static bool GetMouseButton(int button) => button == 0 && Engine.held;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.up;
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout = -2;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Kept in Host.PrefsPath as "key=value" lines (in memory only when the path is null).
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> data = new();
		internal static string path;

		internal static void Load(string file)
		{
			path = file;
			data.Clear();
			if (file != null && File.Exists(file))
				foreach (var l in File.ReadAllLines(file))
				{
					int i = l.LastIndexOf('=');
					if (i > 0) data[l[..i]] = int.Parse(l[(i + 1)..], CultureInfo.InvariantCulture);
				}
		}

		public static int GetInt(string key, int defaultValue = 0) => data.TryGetValue(key, out var v) ? v : defaultValue;
		/// <summary>
		/// Writes the file on every set; Unity keeps changes in memory until Save is called or the
		/// application quits.
		/// </summary>
		public static void SetInt(string key, int value) { data[key] = value; Save(); }
		public static bool HasKey(string key) => data.ContainsKey(key);
		public static void DeleteAll() { data.Clear(); Save(); }
		public static void Save() { if (path != null) File.WriteAllLines(path, data.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture))); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.load = index;
		public static void Quit() => Host.Quit = true;
		public static void OpenURL(string url) => Host.Out.WriteLine("OpenURL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Out.WriteLine(message);
		public static void LogWarning(object message) => Host.Out.WriteLine(message);
		public static void LogError(object message) => Host.Out.WriteLine(message);
	}

	public static class Handheld
	{
		public static void Vibrate() => Host.Out.WriteLine("Vibrate");
	}

	public sealed class WaitForSeconds
	{
		internal readonly float t;
		public WaitForSeconds(float seconds) => t = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
