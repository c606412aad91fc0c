// Stand-in for Joystick, the touch pad of Unity's mobile standard assets. The real pad takes its
// screen zone from its GUI texture; here the level sets the zone (GUI coordinates, y down). A
// finger is down while an input touch lies in the zone and the pad's object is active; position
// is that finger's offset from the zone's centre, -1 to 1 on each axis (y up). After Disable no
// finger is reported.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect zone;
	bool disabled;

	public bool IsFingerDown() { return Finger() != null; }

	public Vector2 position
	{
		get
		{
			Touch? t = Finger();
			if (t == null) return Vector2.zero;
			Vector2 c = zone.center;
			return new Vector2(Mathf.Clamp((t.Value.position.x - c.x) / (zone.width / 2), -1, 1),
				Mathf.Clamp((c.y - t.Value.position.y) / (zone.height / 2), -1, 1));
		}
	}

	public void Disable() { disabled = true; }

	Touch? Finger()
	{
		if (disabled || !gameObject.activeInHierarchy) return null;
		foreach (Touch t in Input.touches)
			if (zone.Contains(t.position)) return t;
		return null;
	}
}
