// Replacement for the iTween calls in src/ (not iTween): each call adds a component that moves, fades
// (renderer material alpha) or scales its object from where it is to the target over `time` after
// `delay`, in game time. Every ease type runs linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBounce }

	string kind;
	Hashtable args;
	float begin;
	bool running;
	Vector3 fromVector;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "alpha", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>
	/// Any key other than position, scale, alpha, time, delay and islocal is ignored here, so an
	/// oncomplete callback is never sent, unlike iTween, which calls the named method when the
	/// tween ends.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.begin = Time.time + Number("delay", args, 0);
	}

	static float Number(string key, Hashtable args, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Vector
	{
		get { return kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position; }
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (Time.time < begin) return;
		var material = renderer == null ? null : renderer.material;
		if (!running)
		{
			running = true;
			begin = Time.time;
			fromVector = Vector;
			fromAlpha = material == null ? 1 : material.color.a;
		}
		float time = Number("time", args, 1), t = time > 0 ? Mathf.Clamp01((Time.time - begin) / time + 0.0001f) : 1;
		if (kind != "alpha") Vector = Vector3.Lerp(fromVector, (Vector3)args[kind], t);
		else if (material != null) material.color.a = Mathf.Lerp(fromAlpha, Number("alpha", args, 0), t);
		if (t >= 1) Destroy(this);
	}
}
