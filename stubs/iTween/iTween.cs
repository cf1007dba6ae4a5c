// Stand-in for iTween: MoveTo/ScaleTo/ColorTo/RotateTo tween on simulated time, then send oncomplete by name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }

	static List<iTween> running = new List<iTween>();

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	bool isLocal, started, done;
	object ease;
	Vector3 fromV, toV;
	UIWidget widget;
	Color fromC, toC;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	static void Launch(GameObject target, Hashtable h, string kind)
	{
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in h) a[e.Key.ToString().ToLower()] = e.Value;
		running.RemoveAll(t => t == null);
		foreach (iTween old in running.FindAll(t => t.kind == kind && t.gameObject == target))
			old.Stop();
		iTween tw = target.AddComponent(typeof(iTween)) as iTween;
		tw.kind = kind;
		tw.args = a;
		tw.time = a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1f;
		tw.delay = a.ContainsKey("delay") ? Convert.ToSingle(a["delay"]) : 0f;
		tw.isLocal = a.ContainsKey("islocal") && (bool)a["islocal"];
		tw.ease = a["easetype"];
		running.Add(tw);
	}

	void Stop()
	{
		done = true;
		running.Remove(this);
		Destroy(this);
	}

	void Update()
	{
		if (done) return;
		if (kind == null) { Destroy(this); return; }
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		if (!started) { started = true; Capture(); }
		elapsed += Time.deltaTime;
		if (time > 0f && elapsed < time) { Apply(Ease(elapsed / time)); return; }
		Apply(1f);
		Stop();
		if (args.ContainsKey("oncomplete"))
		{
			GameObject to = args.ContainsKey("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
			if (to != null) to.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}

	void Capture()
	{
		if (kind == "move") { fromV = isLocal ? transform.localPosition : transform.position; toV = (Vector3)args["position"]; }
		else if (kind == "scale") { fromV = transform.localScale; toV = (Vector3)args["scale"]; }
		else if (kind == "rotate")
		{
			fromV = transform.localRotation.eulerAngles;
			Vector3 r = (Vector3)args["rotation"];
			toV = new Vector3(fromV.x + Turn(fromV.x, r.x), fromV.y + Turn(fromV.y, r.y), fromV.z + Turn(fromV.z, r.z));
		}
		else
		{
			widget = GetComponent(typeof(UIWidget)) as UIWidget;
			if (widget != null) fromC = widget.color;
			toC = (Color)args["color"];
		}
	}

	static float Turn(float from, float to)
	{
		return ((to - from) % 360f + 540f) % 360f - 180f;
	}

	float Ease(float t)
	{
		if (ease is EaseType && (EaseType)ease == EaseType.linear) return t;
		if (ease is EaseType && (EaseType)ease == EaseType.easeOutBack) { t -= 1f; return t * t * (2.70158f * t + 1.70158f) + 1f; }
		return 1f - (float)Math.Pow(2, -10 * t);
	}

	void Apply(float e)
	{
		if (kind == "color")
		{
			if (widget != null)
				widget.color = e >= 1f ? toC : Color.Lerp(fromC, toC, e);
			return;
		}
		Vector3 v = e >= 1f ? toV : fromV + (toV - fromV) * e;
		if (kind == "move") { if (isLocal) transform.localPosition = v; else transform.position = v; }
		else if (kind == "scale") transform.localScale = v;
		else transform.localRotation = Quaternion.Euler(v.x, v.y, v.z);
	}
}
