// Stand-in for Unity: Time, Input, KeyCode, Application, RuntimePlatform, Debug, PlayerPrefs,
// Resources, Random, Vector2 and Vector3, with only the members that the game scripts and the
// start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

	public static class Application
	{
		/// <summary>Set by the start; a real build knows what it runs on.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool runInBackground;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	/// <summary>Kept for the run; Save writes them to the file that Open read, for the next start.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
					values[kv[0]] = int.Parse(kv[1]);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	/// <summary>There is no art here: each asset is a blank placeholder named after its path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object, new()
		{
			Object asset;
			if (!loaded.TryGetValue(typeof(T).Name + ":" + path, out asset))
				loaded[typeof(T).Name + ":" + path] = asset = new T { name = path };
			return (T)asset;
		}
	}

	public sealed class Sprite : Object { }

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}
}
