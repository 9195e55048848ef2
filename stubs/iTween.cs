// Small working replacement for the iTween tweening library, written from the calls in src/.
// Each tween is a component on its target, run by the frame loop, and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeInOutElastic }

	enum Kind { Move, Scale, Fade }

	Kind kind;
	bool from;
	Hashtable args;
	Vector3 start, end;
	float time = 1f, delay, elapsed;
	bool running;
	/// <summary>
	/// With no easetype argument this stub tweens linearly, whereas iTween defaults to easeOutExpo.
	/// </summary>
	EaseType easeType;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.args = args;
		if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("easetype")) tween.easeType = (EaseType)args["easetype"];
		if (from)
		{
			// A From tween jumps to the given value now and returns to where it was.
			tween.end = tween.Current();
			tween.start = tween.Given(tween.end);
			tween.Apply(tween.start);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
		{
			// A To tween reads its start value when its delay ends.
			running = true;
			if (!from) { start = Current(); end = Given(start); }
		}
		float t = time > 0 ? Math.Min(1f, (elapsed - delay) / time) : 1f;
		Apply(t >= 1f ? end : start + (end - start) * Ease(easeType, t));
		if (t < 1f) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["oncomplete"]);
		}
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Move: return transform.position;
			case Kind.Scale: return transform.localScale;
			default:
				var texture = GetComponent<GUITexture>();
				var text = GetComponent<GUIText>();
				return new Vector3(texture ? texture.color.a : text ? text.color.a : 1f, 0, 0);
		}
	}

	/// <summary>The value the arguments name: a whole vector, or single axes over the current one.</summary>
	Vector3 Given(Vector3 current)
	{
		if (kind == Kind.Fade) return new Vector3(Convert.ToSingle(args["a"]), 0, 0);
		string whole = kind == Kind.Move ? "position" : "scale";
		if (args.ContainsKey(whole)) return (Vector3)args[whole];
		// A z argument is ignored here, unlike iTween, which also reads z.
		if (args.ContainsKey("x")) current.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) current.y = Convert.ToSingle(args["y"]);
		return current;
	}

	void Apply(Vector3 value)
	{
		switch (kind)
		{
			case Kind.Move: transform.position = value; break;
			case Kind.Scale: transform.localScale = value; break;
			// Only a GUITexture or GUIText alpha changes here; iTween's FadeTo also fades renderer
			// materials when neither is present.
			default:
				var texture = GetComponent<GUITexture>();
				if (texture) texture.color.a = value.x;
				var text = GetComponent<GUIText>();
				if (text) text.color.a = value.x;
				break;
		}
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.easeInBack:
				return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack:
				t -= 1;
				return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeInOutBack:
				const float s2 = s * 1.525f;
				t *= 2;
				if (t < 1) return 0.5f * t * t * ((s2 + 1) * t - s2);
				t -= 2;
				return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
			case EaseType.easeInOutElastic:
				if (t <= 0 || t >= 1) return t;
				const double period = 0.45;
				double shift = period / 4, u = 2 * t - 1;
				double wave = Math.Sin((u - shift) * 2 * Math.PI / period);
				return (float)(u < 0 ? -0.5 * Math.Pow(2, 10 * u) * wave : 0.5 * Math.Pow(2, -10 * u) * wave + 1);
			default:
				return t;
		}
	}
}
