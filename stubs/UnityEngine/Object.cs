// Stand-in for the Unity engine (not Unity's code): objects, game objects, components, scripts
// and coroutines, with Unity's names. Host.cs drives them frame by frame.
using System;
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

		// A destroyed object compares equal to null and converts to false, as in Unity.
		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// The object leaves the scene after t seconds of game time, at the end of that frame.
		public static void Destroy(Object obj, float t = 0) { Host.pending.Add((obj, Host.time + t)); }

		// Copies a game object with its children and its components' field values; references
		// inside the copied hierarchy point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub, and any other original throws
			// InvalidCastException; Unity also accepts a component, clones its game object and
			// returns the copied component.
			var copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out var r))
							f.SetValue(c, r);
			copy.Wake();
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.parent = parent;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			foreach (var c in g.components.Skip(1))
				n.components.Add((Component)(map[c] = c.Clone(n)));
			foreach (var child in g.transform.children)
				Copy(child.gameObject, n.transform, map);
			return n;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		// Awake runs once, when a script is on an active object.
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				b.Wake();
			foreach (var child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
				b.Wake();
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T[] GetComponentsInChildren<T>()
		{
			var all = new List<T>(GetComponents<T>());
			foreach (var child in transform.children)
				if (child.gameObject.activeInHierarchy)
					all.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return all.ToArray();
		}

		/// <summary>
		/// This stub matches the plain name only; Unity also accepts a slash-separated path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		// Calls the method, private too, on each script of this object.
		public void SendMessage(string methodName, object value)
		{
			// A message that no script on the object can take is skipped silently here, whereas
			// Unity's default options log an error when there is no receiver.
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
			{
				var m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

		internal virtual Component Clone(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.go = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public int frame;
			public double at;
		}

		public static void print(object message) { Debug.Log(message); }

		internal void Wake()
		{
			if (awoken)
				return;
			awoken = true;
			Call("Awake");
		}

		internal void Call(string method)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs to the first yield now; `yield return null` resumes next frame, WaitForSeconds
		// after that much game time.
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { body = routine };
			if (Advance(r))
				routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			r.frame = Host.frameCount;
			r.at = Host.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		internal void RunCoroutines()
		{
			foreach (var r in routines.ToArray())
				if (Host.frameCount > r.frame && Host.time >= r.at - 1e-6 && !Advance(r))
					routines.Remove(r);
		}

		internal override Component Clone(GameObject owner)
		{
			var b = (MonoBehaviour)base.Clone(owner);
			b.awoken = b.started = false;
			b.routines = new List<Routine>();
			return b;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
