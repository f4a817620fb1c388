// Stand-in for the tween plug-in, written from the game's calls. A tween is an iTween component
// on the moved object; disabled, it stops. A new tween of the same kind on the same object
// replaces the running one. When a tween of loop type none ends, its oncomplete message is sent
// to its oncompletetarget (default: the moved object) and the component goes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// iTween's own EaseType has more curves than these, such as the sine eases and punch, so an
	/// ease's number here need not match the plug-in's.
	/// </summary>
	public enum EaseType
	{
		linear,
		spring,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutQuart,
		easeInOutSine,
		easeOutExpo,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeOutBounce,
		easeOutElastic
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	static readonly List<iTween> running = new List<iTween>();

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	EaseType easeType;
	LoopType loopType;
	bool begun, paused, reverse;
	Vector3 from, to;

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");

	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "rotate");

	public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, args, "shake");

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) tween.paused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) tween.paused = false;
	}

	/// <summary>Stops every tween in the scene.</summary>
	public static void Stop()
	{
		foreach (iTween tween in running.ToList()) tween.Dispose();
	}

	static IEnumerable<iTween> Tweens(GameObject target) => running.Where(t => t != null && t.gameObject == target).ToList();

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween old in Tweens(target).Where(t => t.kind == kind)) old.Dispose();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		// iTween also accepts easetype and looptype as strings, but this stub reads only the
		// enums: a string falls back to easeOutExpo and none. A speed key, which iTween can use
		// instead of time, is ignored too.
		tween.easeType = args["easetype"] is EaseType ease ? ease : EaseType.easeOutExpo;
		tween.loopType = args["looptype"] is LoopType loop ? loop : LoopType.none;
	}

	static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void OnEnable() => running.Add(this);

	void OnDisable() => running.Remove(this);

	void Dispose()
	{
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float progress = time <= 0f ? 1f : Math.Min((elapsed - delay) / time, 1f);
		float eased = Ease(easeType, reverse ? 1f - progress : progress);
		Apply(progress < 1f ? eased : reverse ? 0f : 1f);
		if (progress < 1f) return;
		switch (loopType)
		{
			case LoopType.loop:
				elapsed = delay;
				break;
			case LoopType.pingPong:
				elapsed = delay;
				reverse = !reverse;
				break;
			default:
				Dispose();
				GameObject completeTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				if (args["oncomplete"] is string message && completeTarget != null)
					completeTarget.SendMessage(message, args["oncompleteparams"]);
				break;
		}
	}

	/// <summary>Reads where the tween starts, once its delay has passed, and where it ends.</summary>
	void Begin()
	{
		begun = true;
		switch (kind)
		{
			case "move":
				from = transform.position;
				// Only x, y and z are read here, so the move is always in world space. iTween's
				// own position and islocal keys are ignored.
				to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
				break;
			case "scale":
				from = transform.localScale;
				to = (Vector3)args["scale"];
				break;
			case "rotate":
				from = transform.eulerAngles;
				to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
				break;
			default:
				from = transform.position;
				to = (Vector3)args["amount"];
				break;
		}
	}

	void Apply(float t)
	{
		Vector3 value = t == 1f ? to : t == 0f ? from : Vector3.LerpUnclamped(from, to, t);
		switch (kind)
		{
			case "move":
				transform.position = value;
				break;
			case "scale":
				transform.localScale = value;
				break;
			case "rotate":
				transform.eulerAngles = value;
				break;
			default:
				// A shake wanders up to its amount about the start, less as it ends, and ends there.
				float left = 1f - t;
				transform.position = from + Vector3.Scale(to, new Vector3(Jitter(), Jitter(), Jitter())) * left;
				break;
		}
	}

	static float Jitter() => UnityEngine.Random.Range(-1f, 1f);

	static float Ease(EaseType type, float t)
	{
		const float back = 1.70158f;
		switch (type)
		{
			case EaseType.spring:
				return (float)(Math.Sin(t * Math.PI * (0.2 + 2.5 * t * t * t)) * Math.Pow(1 - t, 2.2) + t) * (1f + 1.2f * (1f - t));
			case EaseType.easeInQuad:
				return t * t;
			case EaseType.easeOutQuad:
				return t * (2f - t);
			case EaseType.easeInOutQuad:
				return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInCubic:
				return t * t * t;
			case EaseType.easeOutQuart:
				return 1f - (float)Math.Pow(1f - t, 4);
			case EaseType.easeInOutSine:
				return (float)(1 - Math.Cos(t * Math.PI)) / 2f;
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInBack:
				return t * t * ((back + 1f) * t - back);
			case EaseType.easeOutBack:
				return 1f - Ease(EaseType.easeInBack, 1f - t);
			case EaseType.easeInOutBack:
				return t < 0.5f ? Ease(EaseType.easeInBack, 2f * t) / 2f : 0.5f + Ease(EaseType.easeOutBack, 2f * t - 1f) / 2f;
			case EaseType.easeOutBounce:
				return Bounce(t);
			case EaseType.easeOutElastic:
				// Overshoots and swings about the end, each swing smaller, with a period of 0.3.
				return t >= 1f ? 1f : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			default:
				return t;
		}
	}

	static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
