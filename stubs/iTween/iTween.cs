// Stand-in for the iTween tweening library, as the game calls it: MoveTo(target, position, time)
// and RotateBy(target, args) with "amount" (in whole turns), "time", "easetype", "islocal",
// "oncomplete" and "oncompletetarget". A tween is an iTween component on the target that moves
// the value from Time.deltaTime each frame and, when done, removes itself and sends its oncomplete
// message (to oncompletetarget, or else the target). Eases: "easeInOutQuad", "spinCustom" (the
// game's wheel spin: fast start, long slow stop) and the default "easeOutExpo".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate, isLocal;
	Vector3 from, to;
	float time, elapsed;
	string ease = "easeOutExpo", onComplete;
	GameObject completeTarget;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween t = target.AddComponent<iTween>();
		t.time = time;
		t.from = target.transform.position;
		t.to = position;
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.rotate = true;
		t.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		if (args.ContainsKey("easetype")) t.ease = args["easetype"].ToString();
		t.onComplete = args["oncomplete"] as string;
		t.completeTarget = args["oncompletetarget"] as GameObject;
		t.from = t.isLocal ? target.transform.localEulerAngles : target.transform.eulerAngles;
		Vector3 amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Vector3.zero;
		t.to = t.from + amount * 360f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Vector3 v = from + (to - from) * Ease(p);
		if (!rotate) transform.position = v;
		else if (isLocal) transform.localEulerAngles = v;
		else transform.eulerAngles = v;
		if (p < 1f) return;
		Destroy(this);
		if (onComplete != null) (completeTarget != null ? completeTarget : gameObject).SendMessage(onComplete);
	}

	float Ease(float p)
	{
		switch (ease)
		{
		case "easeInOutQuad": return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
		case "spinCustom": return 1f - (1f - p) * (1f - p) * (1f - p);
		default: return p >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * p);
		}
	}
}
