// Stand-in for the iTween tweening library: each tween is an iTween component on the moved object that
// advances in Update (after its delay) and then sends its "oncomplete" message by name and removes itself.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutExpo }

	string type;  // what the tween changes: "move", "rotate", "scale" or "audio"
	Hashtable args;
	bool begun, finished;
	float delayLeft, duration, elapsed, speed;
	EaseType easeType = EaseType.easeOutExpo;
	bool isLocal;
	Vector3 fromVector, toVector;
	Quaternion fromRotation, toRotation;
	Vector3[] path;
	float pathLength;
	AudioSource audioSource;
	float fromVolume, toVolume;

	// ---- starting tweens

	/// <summary>Moves to "position", or to "x"/"y"/"z", or along "path" (Vector3[] or Transform[]).</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>Rotates to "rotation" (Euler angles), or to "x"/"y"/"z" angles.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, "scale", Hash("scale", scale, "time", time));
	}

	/// <summary>Fades the AudioSource on the object to "volume".</summary>
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }

	/// <summary>Called every frame: moves the object a frame's share of the way ("time" seconds) to the target.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		bool local = Bool(args, "islocal");
		Vector3 from = local ? t.localPosition : t.position;
		Vector3 to = Target(from, args, "position");
		float time = args.ContainsKey("time") ? Float(args["time"]) : 1f;
		float share = time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
		Vector3 now = from + (to - from) * share;
		if (local) t.localPosition = now;
		else t.position = now;
	}

	/// <summary>Stops every tween on the object, without their oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.finished = true;
			Destroy(tween);
		}
	}

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash needs key/value pairs");
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Editor gizmos, which only the Unity editor draws: nothing is drawn here.</summary>
	public static void DrawLine(Transform[] line, Color color) { }

	/// <summary>Editor gizmos, which only the Unity editor draws: nothing is drawn here.</summary>
	public static void DrawPath(Transform[] path, Color color) { }

	/// <summary>Changes a running move's "speed", keeping how far along it is.</summary>
	public void UpdateSpeed(float newSpeed)
	{
		if (type != "move" || newSpeed <= 0f) return;
		speed = newSpeed;
		if (!begun) return;
		float share = duration > 0f ? elapsed / duration : 1f;
		duration = Length() / newSpeed;
		elapsed = share * duration;
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = Clean(args);
		tween.delayLeft = tween.args.ContainsKey("delay") ? Float(tween.args["delay"]) : 0f;
		if (tween.args.ContainsKey("easetype")) tween.easeType = (EaseType)tween.args["easetype"];
		tween.isLocal = Bool(tween.args, "islocal");
	}

	/// <summary>Keys in lower case, as iTween reads them whatever case they were written in.</summary>
	static Hashtable Clean(Hashtable args)
	{
		var table = new Hashtable();
		foreach (DictionaryEntry e in args) table[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return table;
	}

	static float Float(object value) { return Convert.ToSingle(value); }

	static bool Bool(Hashtable args, string key) { return args.ContainsKey(key) && (bool)args[key]; }

	/// <summary>The value under key (a Vector3), else the current value with "x"/"y"/"z" replaced.</summary>
	static Vector3 Target(Vector3 current, Hashtable args, string key)
	{
		if (args.ContainsKey(key)) return (Vector3)args[key];
		if (args.ContainsKey("x")) current.x = Float(args["x"]);
		if (args.ContainsKey("y")) current.y = Float(args["y"]);
		if (args.ContainsKey("z")) current.z = Float(args["z"]);
		return current;
	}

	// ---- running

	void Update()
	{
		if (finished) return;
		if (!begun)
		{
			delayLeft -= Time.deltaTime;
			if (delayLeft > 0f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float share = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(Ease(share));
		if (args.ContainsKey("onupdate")) Send("onupdate");
		if (share < 1f) return;
		finished = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) Send("oncomplete");
	}

	/// <summary>Takes the start values; a new tween of a kind replaces the one of that kind already running.</summary>
	void Begin()
	{
		begun = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || !other.begun || other.finished || other.type != type) continue;
			other.finished = true;
			Destroy(other);
		}
		Transform t = transform;
		switch (type)
		{
			case "move":
				fromVector = isLocal ? t.localPosition : t.position;
				if (args.ContainsKey("path")) path = PathNodes(fromVector, args["path"]);
				else toVector = Target(fromVector, args, "position");
				break;
			case "rotate":
				fromRotation = isLocal ? t.localRotation : t.rotation;
				toRotation = Quaternion.Euler(Target(fromRotation.eulerAngles, args, "rotation"));
				break;
			case "scale":
				fromVector = t.localScale;
				toVector = Target(fromVector, args, "scale");
				break;
			case "audio":
				audioSource = GetComponent<AudioSource>();
				fromVolume = audioSource != null ? audioSource.volume : 0f;
				toVolume = args.ContainsKey("volume") ? Float(args["volume"]) : fromVolume;
				break;
		}
		if (args.ContainsKey("speed")) speed = Float(args["speed"]);
		duration = speed > 0f ? Length() / speed : args.ContainsKey("time") ? Float(args["time"]) : 1f;
	}

	/// <summary>The path's points in the tween's space, starting from where the object is now.</summary>
	Vector3[] PathNodes(Vector3 start, object given)
	{
		var points = new List<Vector3>();
		if (given is Transform[])
			foreach (Transform p in (Transform[])given) points.Add(isLocal ? p.localPosition : p.position);
		else points.AddRange((Vector3[])given);
		if (points.Count == 0 || points[0] != start) points.Insert(0, start);
		return points.ToArray();
	}

	/// <summary>The distance the tween covers (for "speed"); a path's length is measured along its curve.</summary>
	float Length()
	{
		if (type != "move") return 1f;
		if (path == null) return Vector3.Distance(fromVector, toVector);
		if (pathLength > 0f) return pathLength;
		Vector3 previous = path[0];
		int steps = path.Length * 20;
		for (int i = 1; i <= steps; i++)
		{
			Vector3 p = PathPoint(path, (float)i / steps);
			pathLength += Vector3.Distance(previous, p);
			previous = p;
		}
		return pathLength;
	}

	void Apply(float f)
	{
		Transform t = transform;
		switch (type)
		{
			case "move":
				Vector3 pos = path != null ? PathPoint(path, f) : fromVector + (toVector - fromVector) * f;
				if (path != null && Bool(args, "orienttopath"))
				{
					Vector3 ahead = PathPoint(path, Mathf.Min(1f, f + 0.05f)) - pos;
					if (f < 1f && ahead.sqrMagnitude > 1e-8f)
					{
						t.rotation = Quaternion.LookRotation(isLocal && t.parent != null ? t.parent.TransformDirection(ahead) : ahead);
					}
				}
				if (isLocal) t.localPosition = pos;
				else t.position = pos;
				break;
			case "rotate":
				Quaternion rot = Quaternion.Slerp(fromRotation, toRotation, f);
				if (isLocal) t.localRotation = rot;
				else t.rotation = rot;
				break;
			case "scale":
				t.localScale = fromVector + (toVector - fromVector) * f;
				break;
			case "audio":
				if (audioSource != null) audioSource.volume = fromVolume + (toVolume - fromVolume) * f;
				break;
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			default: return t;
		}
	}

	/// <summary>A Catmull-Rom curve through the nodes; t runs from the first node (0) to the last (1).</summary>
	static Vector3 PathPoint(Vector3[] nodes, float t)
	{
		int n = nodes.Length;
		if (n == 1) return nodes[0];
		int sections = n - 1;
		int i = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
		float u = t * sections - i;
		Vector3 p1 = nodes[i], p2 = nodes[i + 1];
		Vector3 p0 = i > 0 ? nodes[i - 1] : p1 + (p1 - p2);
		Vector3 p3 = i + 2 < n ? nodes[i + 2] : p2 + (p2 - p1);
		return 0.5f * ((-p0 + 3f * p1 - 3f * p2 + p3) * (u * u * u)
			+ (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
			+ (-p0 + p2) * u
			+ 2f * p1);
	}

	/// <summary>Sends the callback message named under key to its "...target" object (else this one).</summary>
	void Send(string key)
	{
		var receiver = args.ContainsKey(key + "target") ? args[key + "target"] as GameObject : gameObject;
		if (receiver == null) return;
		object param = args.ContainsKey(key + "params") ? args[key + "params"] : null;
		receiver.SendMessage((string)args[key], param, SendMessageOptions.DontRequireReceiver);
	}
}
