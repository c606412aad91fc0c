// Stand-in for Unity's engine (UnityEngine): time, input, screen, application, PlayerPrefs, Debug,
// the leaderboard (Social) and WWWForm, with only the members that the game, the example host and
// the tests call. Input and Screen have setters, through which the host plays the device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float levelStart;
		public static float timeScale = 1;
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }

		internal static void Advance()
		{
			time += deltaTime;
			realtimeSinceStartup += 0.02f;
		}

		internal static void LevelLoaded() { levelStart = time; }

		internal static void Reset()
		{
			time = realtimeSinceStartup = levelStart = 0;
			timeScale = 1;
		}
	}

	public struct Touch
	{
		/// <summary>Screen point, GUI coordinates (y down).</summary>
		public Vector2 position;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool multiTouchEnabled { get; set; }
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Reset()
		{
			axes.Clear();
			acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loaded == null ? -1 : Engine.loaded.index; } }
		public static string loadedLevelName { get { return Engine.loaded == null ? "" : Engine.loaded.name; } }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pending = Engine.levels.First(l => l.index == index); }
		public static void LoadLevel(string name) { Engine.pending = Engine.levels.First(l => l.name == name); }

		public static float GetStreamProgressForLevel(int index) { return Engine.levels.Any(l => l.index == index) ? 1 : 0; }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	/// <summary>Kept in a text file, a line a key: name, int or float, value.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string path;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Open(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
				return values;
			}
		}

		/// <summary>Reads the prefs from the file (none when it doesn't exist).</summary>
		public static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, object>();
			if (!File.Exists(path))
				return;
			foreach (var line in File.ReadAllLines(path))
			{
				var part = line.Split(' ');
				if (part.Length < 3) continue;
				string key = string.Join(" ", part.Take(part.Length - 2));
				string type = part[part.Length - 2], text = part[part.Length - 1];
				values[key] = type == "int" ? (object)int.Parse(text, CultureInfo.InvariantCulture) : float.Parse(text, CultureInfo.InvariantCulture);
			}
		}

		public static void Save()
		{
			if (values == null)
				return;
			File.WriteAllLines(path, values.Select(kv => kv.Key + " " + (kv.Value is int ? "int" : "float") + " "
				+ Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }

		/// <summary>Every key, for the host's "prefs" command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	/// <summary>Leaderboard and sign-in: a plain stand-in that signs in at once and keeps each score it is sent.</summary>
	public static class Social
	{
		public class LocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Console.WriteLine("signed in to the leaderboard");
				callback(true);
			}
		}

		public static readonly LocalUser localUser = new LocalUser();
		/// <summary>Every score reported, by leaderboard.</summary>
		public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			Console.WriteLine("leaderboard " + board + ": " + score);
			callback(true);
		}
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		internal readonly Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { data[fieldName] = contents; }
	}
}
