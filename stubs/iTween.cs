// Replacement for the iTween tweening plug-in, written here from its callers (not the maker's
// code): MoveTo, ScaleTo and PunchPosition, each run as a component on its target by
// Time.deltaTime.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInBack, easeInElastic, easeOutElastic }

	string kind;
	Hashtable args;
	float elapsed, delay, time;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// "position" or "x", "y", "z"; "islocal"; "time"; "delay"; "easetype".
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	// "x", "y", "z" of the local scale; "time"; "delay"; "easetype".
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	// "x", "y", "z" amount of a shake around the start position that dies away; "time"; "delay";
	// "looptype" "loop" repeats it.
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	// A tween equal to one still running on the target is dropped.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var running in target.GetComponents<iTween>())
			if (running.enabled && running.kind == kind && Same(running.args, args))
				return;
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!object.Equals(e.Value, b[e.Key]))
				return false;
		return true;
	}

	// Numbers may come as int, float or double.
	static float Number(Hashtable args, string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	bool Local { get { return kind == "punch" || args["islocal"] is true; } }

	Vector3 Current
	{
		get { return kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position; }
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (Local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	// Begins after its delay from where the object then is, and replaces the running tween of
	// its kind.
	void Begin()
	{
		begun = true;
		foreach (var other in gameObject.GetComponents<iTween>())
			if (other != this && other.begun && other.kind == kind)
			{
				other.enabled = false;
				Destroy(other);
			}
		from = Current;
		Vector3 start = kind == "punch" ? Vector3.zero : from;
		to = args["position"] is Vector3 p ? p : new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
			Begin();
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		if (kind == "punch")
			Current = from + to * ((1 - t) * (float)Math.Sin(t * Math.PI * 4));
		else
			Current = t < 1 ? from + (to - from) * Ease(t) : to;
		if (t < 1)
			return;
		if (kind == "punch" && (args["looptype"] as string) == "loop")
		{
			elapsed = delay;
			return;
		}
		enabled = false;
		Destroy(this);
	}

	float Ease(float t)
	{
		const double c = 1.70158, elastic = 2 * Math.PI / 3;
		switch (args["easetype"] is EaseType e ? e : EaseType.linear)
		{
			case EaseType.easeOutQuad:
				return 1 - (1 - t) * (1 - t);
			case EaseType.easeInBack:
				return (float)((c + 1) * t * t * t - c * t * t);
			case EaseType.easeInElastic:
				return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * elastic));
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * elastic) + 1);
			default:
				return t;
		}
	}
}
