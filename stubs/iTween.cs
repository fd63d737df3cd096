// Replacement for the iTween tweening plug-in: working tweens for the members the scripts call
// (MoveTo, MoveFrom, ScaleTo, RotateTo, ColorTo, ValueTo, ShakePosition, Stop, Hash), one
// component per tween on its target, with the keys the scripts pass in any letter case.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutElastic, easeOutExpo }

	enum Kind { Move, Scale, Rotate, Color, Value, Shake }

	static readonly string[] Axes = { "x", "y", "z" };

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool began, reverse, isLocal;
	EaseType ease;
	string loop;
	Vector3 from, to;
	float valueFrom, valueTo;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, Kind.Color, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.Shake, args); }

	/// <summary>Puts the target at the given values now and tweens it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Move, args);
		Vector3 current = tween.Read();
		tween.Write(tween.Target(current));
		Hashtable back = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		back.Remove("position");
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey(Axes[i])) back[Axes[i]] = i == 0 ? current.x : i == 1 ? current.y : current.z;
		tween.args = back;
	}

	public static void Stop(GameObject target)
	{
		if (!target) return;
		foreach (iTween tween in target.components.FindAll(c => c is iTween).ToArray()) tween.End();
	}

	static float Number(object value) { return Convert.ToSingle(value); }

	static iTween Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Number(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Number(args["delay"]) : 0f;
		tween.isLocal = args.ContainsKey("isLocal") && (bool)args["isLocal"];
		tween.ease = args.ContainsKey("EaseType") ? (EaseType)args["EaseType"] : EaseType.easeOutExpo;
		tween.loop = args.ContainsKey("loopType") ? args["loopType"].ToString().ToLower() : "none";
		return tween;
	}

	void End()
	{
		destroyed = true;
		gameObject.components.Remove(this);
	}

	Vector3 Read()
	{
		switch (kind)
		{
			case Kind.Move: case Kind.Shake: return isLocal ? transform.localPosition : transform.position;
			case Kind.Scale: return transform.localScale;
			case Kind.Rotate: return transform.localEulerAngles;
		}
		return Vector3.zero;
	}

	void Write(Vector3 v)
	{
		switch (kind)
		{
			case Kind.Move: case Kind.Shake:
				if (isLocal) transform.localPosition = v; else transform.position = v;
				break;
			case Kind.Scale: transform.localScale = v; break;
			// Only the z angle is written, so x and y rotation targets are dropped. iTween's
			// RotateTo turns all three axes.
			case Kind.Rotate: transform.localRotation = Quaternion.Euler(0, 0, v.z); break;
		}
	}

	/// <summary>The current values with the axes the tween names replaced by their targets.</summary>
	Vector3 Target(Vector3 current)
	{
		if (args.ContainsKey("position")) return (Vector3)args["position"];
		float[] v = { current.x, current.y, current.z };
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey(Axes[i])) v[i] = Number(args[Axes[i]]);
		return new Vector3(v[0], v[1], v[2]);
	}

	void Begin()
	{
		began = true;
		foreach (iTween other in gameObject.components.FindAll(c => c is iTween && c != this).ToArray())
			if (((iTween)other).began && ((iTween)other).kind == kind) ((iTween)other).End();
		from = Read();
		to = Target(from);
		if (kind == Kind.Color && !args.ContainsKey("from")) valueFrom = Alpha();
		else if (args.ContainsKey("from")) valueFrom = Number(args["from"]);
		valueTo = args.ContainsKey("to") ? Number(args["to"]) : args.ContainsKey("a") ? Number(args["a"]) : 0f;
	}

	float Alpha()
	{
		Image image = GetComponent<Image>();
		return image != null ? image.color.a : 1f;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
			case EaseType.easeOutElastic: return t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		}
		return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
	}

	void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			if (delay > 1e-4f) return;
		}
		if (!began) Begin();
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
		float e = Ease(reverse ? 1 - t : t);
		if (kind == Kind.Shake)
		{
			float fade = 1 - t;
			Write(t >= 1 ? from : from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * Number(args["x"]), UnityEngine.Random.Range(-1f, 1f) * Number(args["y"]), 0) * fade);
		}
		else if (kind == Kind.Value || kind == Kind.Color)
		{
			float value = valueFrom + (valueTo - valueFrom) * e;
			Image image = GetComponent<Image>();
			// Color tweens change only the alpha of an Image on the target. iTween's ColorTo
			// tweens whole colors rather than a single alpha value.
			if (kind == Kind.Color && image != null) image.color = new Color(image.color.r, image.color.g, image.color.b, value);
			if (args.ContainsKey("onUpdate"))
				gameObject.SendMessage((string)args["onUpdate"], args["from"] is int ? (object)(int)Math.Round(value) : value);
		}
		else
			Write(from + (to - from) * e);
		if (t < 1) return;
		elapsed = 0;
		if (loop == "pingpong") reverse = !reverse;
		else if (loop != "loop") End();
	}
}
