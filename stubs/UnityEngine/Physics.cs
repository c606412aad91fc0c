// Stand-in for Unity's engine (UnityEngine): rigidbodies, box colliders and rays, with only the
// members that the game, the example host and the tests call. Each step integrates gravity and
// forces, applies drag and frozen axes, and moves the bodies. Colliders are boxes aligned to the
// world axes; there is no contact response: bodies pass through each other, and an overlap that
// starts sends OnTriggerEnter or OnCollisionEnter to both objects (OnCollisionExit when it ends).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
	}

	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component
	{
		Vector3 acceleration;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		/// <summary>Radians per second about the world axes.</summary>
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			acceleration += mode == ForceMode.Force ? force / mass : force;
		}

		internal void Step(float dt)
		{
			if (useGravity) acceleration += Physics.gravity;
			velocity = (velocity + acceleration * dt) * Mathf.Max(0, 1 - drag * dt);
			angularVelocity *= Mathf.Max(0, 1 - angularDrag * dt);
			acceleration = Vector3.zero;
			velocity = Free(velocity, RigidbodyConstraints.FreezePositionX);
			angularVelocity = freezeRotation ? Vector3.zero : Free(angularVelocity, RigidbodyConstraints.FreezeRotationX);
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (turn > 0)
				transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
		}

		Vector3 Free(Vector3 v, RigidbodyConstraints xAxis)
		{
			int x = (int)xAxis;
			return new Vector3((constraints & (RigidbodyConstraints)x) != 0 ? 0 : v.x,
				(constraints & (RigidbodyConstraints)(x * 2)) != 0 ? 0 : v.y,
				(constraints & (RigidbodyConstraints)(x * 4)) != 0 ? 0 : v.z);
		}
	}

	/// <summary>A box aligned to the world axes around the object's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		public Rigidbody attachedRigidbody
		{
			get
			{
				var r = GetComponentInParent(typeof(Rigidbody));
				return (Rigidbody)r;
			}
		}

		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }

		internal bool Overlaps(Collider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider { }

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();

		static List<T> Active<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (var body in Active<Rigidbody>())
				body.Step(dt);
			var colliders = Active<Collider>();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b))
						continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					// A pair that was already overlapping sends nothing; Unity also sends
					// OnCollisionStay or OnTriggerStay on each step while the overlap lasts.
					if (overlaps.Contains(pair))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (var gone in overlaps.Where(p => !now.Contains(p)).ToList())
				if (!gone.Item1.isTrigger && !gone.Item2.isTrigger)
				{
					gone.Item1.gameObject.SendMessage("OnCollisionExit", new Collision { collider = gone.Item2 });
					gone.Item2.gameObject.SendMessage("OnCollisionExit", new Collision { collider = gone.Item1 });
				}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		/// <summary>Hits the nearest box that is not a trigger, passing over a box that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (var c in Active<Collider>())
			{
				// With Unity's default settings, rays also hit trigger colliders; this stub always
				// passes over them.
				if (c.isTrigger || c.Holds(origin))
					continue;
				float near = 0, far = maxDistance;
				if (Slab(origin.x, d.x, c.min.x, c.max.x, ref near, ref far)
					&& Slab(origin.y, d.y, c.min.y, c.max.y, ref near, ref far)
					&& Slab(origin.z, d.z, c.min.z, c.max.z, ref near, ref far)
					&& near < hitInfo.distance)
					hitInfo = new RaycastHit { distance = near, collider = c };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f)
				return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
