// Stand-in for the Unity engine: time, screen, input, saved prefs, resources, levels and the log.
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
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape }

	/// <summary>What the host set for this frame (Host.SetInput).</summary>
	public static class Input
	{
		internal static bool down, held, up;
		internal static KeyCode key;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string file;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] kv = line.Split('=');
				int v;
				if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out v)) values[kv[0].Trim()] = v;
			}
		}

		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		/// <summary>A texture of that name where the game's Resources folder holds a file of that name, else null.</summary>
		public static Object Load(string path)
		{
			if (!loaded.ContainsKey(path))
			{
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
				bool there = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
				loaded[path] = there ? new Texture2D { name = path } : null;
			}
			return loaded[path];
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>The level goes at the end of this frame and the builder the host named makes the new one.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		/// <summary>The browser stand-in: prints the address.</summary>
		public static void OpenURL(string url) { Debug.Log("[browser] " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
