using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test plays the game as the example does: a fresh start on the menu with its own PlayerPrefs
/// file (holding the given keys), then typed commands. No script may throw.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected void Start(params (string key, object value)[] saved)
	{
		File.WriteAllLines(prefs, saved.Select(p => p.key + (p.value is int ? " int " : " float ") + Convert.ToString(p.value, System.Globalization.CultureInfo.InvariantCulture)));
		Program.Start(prefs);
		if (FB.IsLoggedIn) FB.Logout();
	}

	/// <summary>Starts on the menu, then loads a track (1 to 10) and lets its countdown run out.</summary>
	protected void Race(int track = 1, params (string key, object value)[] saved)
	{
		Start(saved);
		Engine.Load(track + 1);
		Do("seconds 4.6");
	}

	protected static void Do(params string[] commands)
	{
		foreach (var c in commands)
			Program.Run(c);
	}

	/// <summary>The visible controls of the last OnGUI pass that read this text.</summary>
	protected static GUI.Drawn[] Drawn(string text) { return Engine.drawn.Where(d => d.visible && d.text == text).ToArray(); }

	protected static bool Shows(string text) { return Drawn(text).Length > 0; }

	protected static GameObject Object(string name) { return Engine.objects.First(g => g.name == name); }

	protected static T Find<T>(string name) where T : Component { return Object(name).GetComponent<T>(); }

	protected static JControlledCar Car { get { return Find<JControlledCar>("car"); } }

	/// <summary>Heading in degrees, -180 to 180, positive to the right.</summary>
	protected static float Yaw(JCar car) { return (car.transform.eulerAngles.y + 540) % 360 - 180; }

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		File.Delete(prefs);
	}
}
