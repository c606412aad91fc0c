// Stand-in for Unity's engine (UnityEngine): the immediate-mode GUI, with only the members that the
// game, the example host and the tests call. Nothing is drawn: every control of an OnGUI pass is
// recorded with its screen rect, text or texture name and alpha, so the host can print the screen.
// A click that the host queues is handed to the next pass: the first button drawn under it
// returns true, a selection grid returns the cell under it, a slider the value under it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum EventType { Repaint = 7 }

	/// <summary>The stand-in runs one OnGUI pass a frame, which both takes the click and draws: a repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type { get { return EventType.Repaint; } }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Case-insensitive; a style is made on first use.</summary>
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s))
				styles[styleName] = s = new GUIStyle();
			return s;
		}
	}

	public static class GUI
	{
		/// <summary>One control of the last pass, in screen coordinates.</summary>
		public class Drawn
		{
			public string kind, text;
			public Rect rect, clip;
			public float alpha;
			public bool visible { get { return alpha > 0 && clip.width > 0 && clip.height > 0; } }
			public override string ToString() { return kind + " " + clip + " \"" + text.Replace("\n", "\\n") + "\"" + (alpha < 1 ? " alpha " + alpha.ToString("0.##") : ""); }
		}

		internal static Vector2? click;
		static Vector2? current;
		static readonly Stack<Rect> groups = new Stack<Rect>(), clips = new Stack<Rect>();
		internal static List<Drawn> drawn = new List<Drawn>();
		static List<Drawn> pass = new List<Drawn>();

		public static GUISkin skin;
		public static Color color = Color.white;

		internal static void Reset()
		{
			click = null;
			drawn = new List<Drawn>();
		}

		internal static void BeginPass()
		{
			current = click;
			click = null;
			pass = new List<Drawn>();
			groups.Clear();
			clips.Clear();
			groups.Push(new Rect(0, 0, Screen.width, Screen.height));
			clips.Push(groups.Peek());
			skin = new GUISkin();
			color = Color.white;
		}

		internal static void EndPass() { drawn = pass; }

		static Rect Offset(Rect r)
		{
			Rect g = groups.Peek();
			return new Rect(r.x + g.x, r.y + g.y, r.width, r.height);
		}

		static Rect Clip(Rect r, Rect c)
		{
			float x = Math.Max(r.x, c.x), y = Math.Max(r.y, c.y);
			return new Rect(x, y, Math.Max(0, Math.Min(r.xMax, c.xMax) - x), Math.Max(0, Math.Min(r.yMax, c.yMax) - y));
		}

		static Rect Record(string kind, Rect r, string text)
		{
			Rect screen = Offset(r);
			pass.Add(new Drawn { kind = kind, rect = screen, clip = Clip(screen, clips.Peek()), text = text ?? "", alpha = color.a });
			return screen;
		}

		/// <summary>True when the queued click falls on this rect, inside the groups; the click is used up.</summary>
		static bool Hit(Rect screen)
		{
			if (current == null || !Clip(screen, clips.Peek()).Contains(current.Value))
				return false;
			current = null;
			return true;
		}

		static string Name(Texture t) { return t == null ? "" : t.name; }

		public static void BeginGroup(Rect position)
		{
			Rect r = Offset(position);
			groups.Push(r);
			clips.Push(Clip(r, clips.Peek()));
		}

		public static void EndGroup()
		{
			groups.Pop();
			clips.Pop();
		}

		public static void Label(Rect position, string text) { Record("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Name(image)); }

		public static bool Button(Rect position, string text) { return Hit(Record("Button", position, text)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Hit(Record("Button", position, text)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Hit(Record("Button", position, Name(image))); }

		public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
		{
			int rows = (images.Length + xCount - 1) / xCount;
			float w = position.width / xCount, h = position.height / Math.Max(1, rows);
			for (int i = 0; i < images.Length; i++)
				if (Hit(Record(i == selected ? "Grid*" : "Grid", new Rect(position.x + i % xCount * w, position.y + i / xCount * h, w, h), Name(images[i]))))
					selected = i;
			return selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2? at = current;
			Rect screen = Record("Slider", position, value.ToString("0.##"));
			if (Hit(screen))
				value = leftValue + (at.Value.x - screen.x) / screen.width * (rightValue - leftValue);
			return value;
		}
	}
}
