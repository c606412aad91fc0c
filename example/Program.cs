// The start: does the Unity host's part for the game's scripts. It registers the levels that
// Scenes builds, loads the menu and plays typed commands, one a line, from standard input, until
// "quit", the end of the input or the game quitting; then it saves PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
		PlayerPrefs.Save();
	}

	/// <summary>A fresh start on the menu, with the prefs of the given file; one frame shows it.</summary>
	public static void Start(string prefs)
	{
		Scenes.Register();
		Engine.Reset(prefs);
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>Plays one typed command.</summary>
	public static void Run(string line)
	{
		string[] word = line.Trim().Split(new[] { ' ' }, 2);
		string rest = word.Length > 1 ? word[1].Trim() : "";
		float[] n = rest.Split(' ').Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0).ToArray();
		switch (word[0])
		{
			case "": break;
			case "frames": Frames((int)n[0]); break;
			case "seconds": Frames((int)Math.Round(n[0] / 0.02f)); break;
			case "screen":
				foreach (var d in Engine.drawn.Where(d => d.visible))
					Console.WriteLine(d);
				break;
			case "click": Click(n[0], n[1]); break;
			case "press":
				var found = Engine.drawn.LastOrDefault(d => d.visible && Plain(d.text) == Plain(rest));
				if (found == null) Console.WriteLine("nothing drawn reads \"" + rest + "\"");
				else Click(found.clip.center.x, found.clip.center.y);
				break;
			case "touch": Input.touches = Input.touches.Concat(new[] { new Touch { position = new Vector2(n[0], n[1]) } }).ToArray(); break;
			case "release": Input.touches = new Touch[0]; break;
			case "tilt": Input.acceleration = new Vector3(n[0], 0, -1); break;
			case "axis": Input.SetAxis(rest.Split(' ')[0], n.Last()); break;
			case "show": Show(rest); break;
			case "prefs":
				foreach (var kv in PlayerPrefs.All)
					Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + word[0]); break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	/// <summary>A click is handed to the next OnGUI pass: one frame runs with it, and one more draws what it did.</summary>
	static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Frames(2);
	}

	static string Plain(string text) { return Regex.Replace(text, @"\s+", " ").Trim(); }

	/// <summary>An object's active state, place and each component's public fields and properties.</summary>
	static void Show(string name)
	{
		var g = Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null)
		{
			Console.WriteLine("no object named \"" + name + "\"");
			return;
		}
		Console.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position + " rotation " + g.transform.eulerAngles);
		foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var members = new List<string>();
			for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					members.Add(f.Name + " = " + Text(f.GetValue(c)));
				foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					members.Add(p.Name + " = " + Text(p.GetValue(c)));
			}
			if (c is Behaviour) members.Add("enabled = " + ((Behaviour)c).enabled);
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
		}
	}

	static string Text(object value)
	{
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
		if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString();
	}
}
