// Stand-in for the Unity engine, which is not to be had here: the scene objects and the script lifecycle,
// with only the members that src/, the LeanTween replacement and example/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object equals null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a && b ? ReferenceEquals(a, b) : !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast means this stub copies only GameObjects, while Unity's Instantiate also
			// takes a component, cloning its object and returning that component's copy.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Trace(copy.name + " instantiated at " + position);
			copy.WakeAll();
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj, float t = 0) { Host.destroys.Add((obj, Host.now + t)); }

		// The stand-in loads no levels, so everything stays anyway.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Component { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// A tag that was never defined gives null in this stub, while Unity throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// Self and children, active objects only.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			Host.Trace(name + (value ? " activated" : " deactivated"));
			if (was != activeInHierarchy) Switch(value);
		}

		// Calls the method on every script of this object, private ones too, as the UI buttons do.
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) received |= m.Call(methodName);
			if (!received) Host.Trace("SendMessage " + methodName + " has no receiver!");
		}

		// Coroutines stop when the object goes inactive, not when a script is disabled.
		void Switch(bool on)
		{
			if (!on) Host.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) if (b.enabled) b.Switch(on);
			foreach (Transform t in transform.children.ToArray()) if (t.gameObject.active) t.gameObject.Switch(on);
		}

		/// <summary>
		/// Awake runs here even on an inactive object, while Unity waits until the object first
		/// becomes active.
		/// </summary>
		void Wake(Component c)
		{
			(c as MonoBehaviour)?.Call("Awake");
			if (c is Behaviour b && b.enabled && activeInHierarchy) b.Switch(true);
		}

		internal void WakeAll()
		{
			foreach (Component c in components.ToArray()) Wake(c);
			foreach (Transform t in transform.children.ToArray()) t.gameObject.WakeAll();
		}

		// Copies this object with its components' field values and its children, not yet woken.
		internal GameObject Copy(Transform parent)
		{
			GameObject c = new GameObject(name) { tag = tag, active = active };
			c.transform.parent = parent;
			c.transform.localPosition = transform.localPosition;
			c.transform.localEulerAngles = transform.localEulerAngles;
			c.transform.localScale = transform.localScale;
			foreach (Component k in components) if (!(k is Transform)) c.components.Add(k.CopyTo(c));
			foreach (Transform t in transform.children) t.gameObject.Copy(c.transform);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			// This is a shallow copy: fields that point at objects inside the original hierarchy
			// still point there. Unity's Instantiate points such fields at the matching objects of
			// the copy.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (value == on) return;
				on = value;
				Host.Trace(GetType().Name + " of " + gameObject.name + (value ? " enabled" : " disabled"));
				if (gameObject.activeInHierarchy) Switch(value);
			}
		}

		// Called as the behaviour starts or stops counting: enabled on an active object.
		internal virtual void Switch(bool on) { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		MethodInfo Method(string name) { return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

		internal bool Call(string method)
		{
			MethodInfo m = Method(method);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return m != null;
		}

		internal override void Switch(bool on) { Call(on ? "OnEnable" : "OnDisable"); }

		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Host.now + time)); }

		public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, it = routine }); }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null)); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
