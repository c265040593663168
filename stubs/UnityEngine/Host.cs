// The stand-in's own frame driver (not Unity API): what the Unity player loop does for the
// scripts. Frame runs one frame; Clear empties the scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double at)> pending = new List<(Object, double)>();
		internal static double time;
		internal static int frameCount;

		// Start before a script's first Update, then Update on the enabled scripts of active
		// objects, coroutines resumed, delayed destroys done and input edges cleared.
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			var scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in scripts)
				if (!b.started && Live(b))
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (var b in scripts)
				if (b.started && Live(b))
					b.Call("Update");
			foreach (var b in scripts)
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					b.RunCoroutines();
			foreach (var p in pending.ToArray())
				if (p.at <= time + 1e-6)
				{
					pending.Remove(p);
					Remove(p.obj);
				}
			Input.EndFrame(false);
		}

		// Frames of the given step for that many seconds.
		public static void Run(float seconds, float step = 0.05f)
		{
			for (int i = (int)System.Math.Round(seconds / step); i > 0; i--)
				Frame(step);
		}

		public static void Clear()
		{
			objects.Clear();
			pending.Clear();
			time = 0;
			Time.timeScale = 1;
			Input.EndFrame(true);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Remove(Object obj)
		{
			if (!obj)
				return;
			if (obj is Component c)
			{
				c.go.components.Remove(c);
				c.destroyed = true;
				return;
			}
			var g = (GameObject)obj;
			g.transform.Detach();
			Mark(g);
		}

		static void Mark(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (var c in g.components)
				c.destroyed = true;
			foreach (var child in g.transform.children)
				Mark(child.gameObject);
		}
	}
}
