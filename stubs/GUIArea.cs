// Stand-in for GUIArea, a GUI animation helper: an area of the screen (size as a share of it,
// placed by its anchor) that draws a function inside a GUI group at the area's current place and
// alpha. It slides in from or out past the right or bottom edge, or appears and vanishes from its
// centre with the alpha, over the given seconds (0: at once). Out of the screen or shrunk to
// nothing, the group clips its controls, so they take no clicks.
using System;
using UnityEngine;

public class GUIArea
{
	readonly Action draw;
	readonly Vector2 size;
	readonly string anchor;
	Rect from, to;
	float alphaFrom = 1, alphaTo = 1, start, seconds;

	public GUIArea(Action draw, Vector2 size, string anchor)
	{
		this.draw = draw;
		this.size = size;
		this.anchor = anchor;
		from = to = Home();
	}

	Rect Home()
	{
		float w = Screen.width * size.x, h = Screen.height * size.y;
		float x = anchor.Contains("right") ? Screen.width - w : anchor.Contains("left") ? 0 : (Screen.width - w) / 2;
		float y = anchor.Contains("top") ? 0 : anchor.Contains("bottom") ? Screen.height - h : (Screen.height - h) / 2;
		return new Rect(x, y, w, h);
	}

	float Progress() { return seconds <= 0 ? 1 : Mathf.Clamp01((Time.realtimeSinceStartup - start) / seconds); }

	Rect Now()
	{
		float t = Progress();
		return new Rect(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.width, to.width, t), Mathf.Lerp(from.height, to.height, t));
	}

	void Move(Rect a, float alphaA, Rect b, float alphaB, float time)
	{
		from = a;
		to = b;
		alphaFrom = alphaA;
		alphaTo = alphaB;
		start = Time.realtimeSinceStartup;
		seconds = time;
	}

	Rect Shifted(float dx, float dy) { Rect h = Home(); return new Rect(h.x + dx, h.y + dy, h.width, h.height); }

	Rect Point() { Vector2 c = Home().center; return new Rect(c.x, c.y, 0, 0); }

	float Alpha() { return Mathf.Lerp(alphaFrom, alphaTo, Progress()); }

	public void enterRight(float time) { Move(Shifted(Screen.width, 0), 1, Home(), 1, time); }
	public void exitRight(float time) { Move(Now(), Alpha(), Shifted(Screen.width, 0), 1, time); }
	public void enterBottom(float time) { Move(Shifted(0, Screen.height), 1, Home(), 1, time); }
	public void exitBottom(float time) { Move(Now(), Alpha(), Shifted(0, Screen.height), 1, time); }
	public void enterExpandFade(float time) { Move(Point(), 0, Home(), 1, time); }
	public void exitShrinkFade(float time) { Move(Now(), Alpha(), Point(), 0, time); }

	public void displayGUI()
	{
		Color before = GUI.color;
		GUI.color = new Color(before.r, before.g, before.b, before.a * Alpha());
		GUI.BeginGroup(Now());
		draw();
		GUI.EndGroup();
		GUI.color = before;
	}
}
