// Stand-in for Unity's engine (UnityEngine): the player loop that Unity runs around the scripts.
// Engine is the host's handle on it: the host registers its levels, runs frames, queues clicks
// and reads what the last OnGUI pass drew. Messages are found by reflection, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool endOfFrame;
		}

		/// <summary>One level: its index, name and the code that creates its objects.</summary>
		internal class Level
		{
			public int index;
			public string name;
			public Action build;
		}

		/// <summary>The loaded level's objects, in creation order.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<Level> levels = new List<Level>();
		internal static bool building;
		internal static Level loaded, pending;

		/// <summary>Exceptions thrown by scripts: printed and kept, and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>Set by Application.Quit: the host ends.</summary>
		public static bool quit;

		public static void AddLevel(int index, string name, Action build)
		{
			levels.RemoveAll(l => l.index == index);
			levels.Add(new Level { index = index, name = name, build = build });
		}

		/// <summary>Back to a fresh start: no level, no objects, time and input at zero, prefs from the given file.</summary>
		public static void Reset(string prefsPath)
		{
			objects.Clear();
			routines.Clear();
			errors.Clear();
			loaded = pending = null;
			quit = false;
			Time.Reset();
			Input.Reset();
			Physics.overlaps.Clear();
			Social.scores.Clear();
			GUI.Reset();
			PlayerPrefs.Open(prefsPath);
		}

		/// <summary>Loads a level now: the old objects go, the builder makes the new ones, then Awake and OnEnable run.</summary>
		public static void Load(int index) { Load(levels.First(l => l.index == index)); }

		static void Load(Level level)
		{
			PlayerPrefs.Save();
			objects.Clear();
			routines.Clear();
			Physics.overlaps.Clear();
			loaded = level;
			pending = null;
			Time.LevelLoaded();
			RenderSettings.LevelLoaded();
			building = true;
			try { level.build(); }
			finally { building = false; }
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.components.ToArray())
						Wake(c);
		}

		/// <summary>One frame of 0.02 s.</summary>
		public static void Frame()
		{
			Time.Advance();
			foreach (var c in Live())
				if (!c.startCalled)
				{
					c.startCalled = true;
					Send(c, "Start");
				}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Each("Update");
			Continue(false);
			Each("LateUpdate");
			GUI.BeginPass();
			Each("OnGUI");
			GUI.EndPass();
			Continue(true);
			AudioSource.Advance(0.02f);
			if (pending != null)
				Load(pending);
		}

		/// <summary>Queues a click at a screen point (GUI coordinates, y down) for the next OnGUI pass.</summary>
		public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

		/// <summary>What the last OnGUI pass drew.</summary>
		public static List<GUI.Drawn> drawn { get { return GUI.drawn; } }

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (var g in objects.ToArray())
				foreach (var c in g.components.ToArray())
				{
					var m = c as MonoBehaviour;
					if (m != null && m.enabled && m.awakeCalled && g.activeInHierarchy)
						yield return m;
				}
		}

		static void Each(string message)
		{
			foreach (var c in Live())
				if (c.startCalled)
					Send(c, message);
		}

		internal static void Wake(Component c)
		{
			if (!c.awakeCalled)
			{
				c.awakeCalled = true;
				Send(c, "Awake");
			}
			if (c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy)
				Send(c, "OnEnable");
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			var m = Method(c.GetType(), message, args.Length);
			if (m == null)
				return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
		}

		static MethodInfo Method(Type type, string name, int count)
		{
			string key = type.FullName + "." + name + "/" + count;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
			return methods[key] = found;
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Console.WriteLine("error: " + e);
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
				r.endOfFrame = r.body.Current is WaitForEndOfFrame;
				routines.Add(r);
			}
			catch (Exception e) { Fail(e); }
		}

		static void Continue(bool endOfFrame)
		{
			var due = routines.Where(r => r.endOfFrame == endOfFrame).ToList();
			routines = routines.Except(due).ToList();
			foreach (var r in due)
				if (r.owner.gameObject.activeInHierarchy)
					Resume(r);
		}
	}
}
