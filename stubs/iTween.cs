// Stand-in for the iTween animation plug-in: MoveTo and ScaleTo tween local position (x, y or
// position) or local scale over "time" after "delay", with a linear or easeOutCubic ease, an endless
// loop or pingPong, then call "oncomplete" by SendMessage on "oncompletetarget" with
// "oncompleteparams". Stop ends tweens without completing them.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutCubic,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	private Hashtable args;
	private bool scale;
	private float delay;
	private float time;
	private float elapsed;
	private bool running;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			Destroy(tween);
		}
	}

	public static void Stop()
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			Stop(go);
		}
	}

	private static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.delay = Number("delay", args, 0);
		tween.time = Number("time", args, 1);
	}

	/// <summary>Int and double values are taken as float.</summary>
	private static float Number(string key, Hashtable args, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	private void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!running)
		{
			running = true;
			from = scale ? transform.localScale : transform.localPosition;
			to = scale ? (Vector3)args["scale"] : args.ContainsKey("position") ? (Vector3)args["position"] : from;
			to.x = Number("x", args, to.x);
			to.y = Number("y", args, to.y);
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		if (args["easetype"] is EaseType && (EaseType)args["easetype"] == EaseType.easeOutCubic)
		{
			t = 1 - (1 - t) * (1 - t) * (1 - t);
		}
		Vector3 value = from + (to - from) * t;
		if (scale)
		{
			transform.localScale = value;
		}
		else
		{
			transform.localPosition = value;
		}
		if (elapsed < time)
		{
			return;
		}
		LoopType loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		if (loop != LoopType.none)
		{
			elapsed = 0;
			if (loop == LoopType.pingPong)
			{
				to = from;
				from = value;
			}
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}
}
