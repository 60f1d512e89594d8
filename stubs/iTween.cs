// A small working replacement for the iTween tween library, with only what the game's scripts call.
// A tween is a component on its object, advanced by Time.deltaTime in its Update; every ease runs as linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { pingPong }

	public enum EaseType { linear, spring, easeInBounce, easeOutBounce, easeOutBack }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool started, done;
	Vector3 from, to;

	/// <summary>Key, value pairs.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	/// <summary>A new tween of a kind replaces the one of that kind running on the object.</summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween tween = Array.Find (target.GetComponents<iTween> (), t => t.kind == kind) ?? target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Get (args, "delay", 0);
		tween.elapsed = 0;
		tween.started = tween.done = false;
	}

	static float Get (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	Vector3 Value {
		get { return kind == "move" ? transform.localPosition : kind == "rotate" ? transform.eulerAngles : transform.localScale; }
		set {
			if (kind == "move") transform.localPosition = value;
			else if (kind == "rotate") transform.eulerAngles = value;
			else transform.localScale = value;
		}
	}

	void Update ()
	{
		if (done)
			return;
		if (!started) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			started = true;
			from = Value;
			to = new Vector3 (Get (args, "x", from.x), Get (args, "y", from.y), Get (args, "z", from.z));
			float dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z;
			time = args.ContainsKey ("speed") ? (float)Math.Sqrt (dx * dx + dy * dy + dz * dz) / Get (args, "speed", 1) : Get (args, "time", 1);
			elapsed = -delay;
		} else
			elapsed += Time.deltaTime;
		float phase = time > 0 ? elapsed / time : 1, t = Math.Min (phase, 1);
		if (LoopType.pingPong.Equals (args["loopType"])) {
			int leg = (int)Math.Floor (phase);
			t = leg % 2 == 0 ? phase - leg : 1 - (phase - leg);
		} else
			done = phase >= 1;
		Value = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
