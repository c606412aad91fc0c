// Stand-in for Unity's engine (UnityEngine): objects, components and the transform hierarchy,
// with only the members that the game, the example host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		/// <summary>
		/// Only a null reference counts as false here; in Unity a destroyed object also tests
		/// false, but this stub never marks an object destroyed.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }
		/// <summary>Only textures are destroyed here, and their memory is the garbage collector's.</summary>
		public static void Destroy(Object obj) { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<Transform> children = new List<Transform>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// Any string is compared as it is; Unity reports an error when the tag is not defined.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		/// <summary>Activating runs Awake (the first time) and OnEnable below it; deactivating runs OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			if (Engine.building)
			{
				activeSelf = value;
				return;
			}
			var before = Subtree().Where(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (var g in Subtree())
			{
				bool was = before.Contains(g);
				if (!was && g.activeInHierarchy)
					foreach (var c in g.components.ToArray()) Engine.Wake(c);
				else if (was && !g.activeInHierarchy)
					foreach (var c in g.components.ToArray())
						if (c is Behaviour && ((Behaviour)c).enabled && c.awakeCalled) Engine.Send(c, "OnDisable");
			}
		}

		IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (var child in children.ToArray())
				foreach (var g in child.gameObject.Subtree())
					yield return g;
		}

		/// <summary>Adds the components named by [RequireComponent] first.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		/// <summary>Calls the named method on every script of this object.</summary>
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (var c in components.ToArray())
				Engine.Send(c, methodName, args);
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity also reads a name containing '/' as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object
	{
		internal bool awakeCalled, startCalled;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Light light { get { return GetComponent<Light>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>Looks at this object first, then up through its parents.</summary>
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awakeCalled && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield; it resumes after Update (yield null)
		/// or at the end of the frame (WaitForEndOfFrame).</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.gameObject.children.Remove(this);
				parentTransform = value;
				if (value != null) value.gameObject.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).sqrMagnitude > 1e-8f)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}

		/// <summary>Turns by Euler angles about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class WaitForEndOfFrame { }
}
