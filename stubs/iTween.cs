// Stand-in for iTween: a small working replacement with the tweens the game calls. A tween is a
// component on its object that moves its value each frame after the delay, along the ease.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each Launch adds one iTween component. The component takes its start value on its first Update
/// after the delay, or at once for From tweens and for time 0 with no delay. It destroys itself
/// when done, unless it loops ping-pong.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuart, easeInOutQuart, easeInOutQuad }
	public enum LoopType { none, pingPong }
	enum Kind { Move, Scale, Color, Rotate }

	Kind kind;
	bool local, running, relative;
	bool[] axes = new bool[3];
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, true); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>
	/// A From tween starts at the given value and ends where the object was; time 0 with no delay
	/// applies at once. A new tween takes over the axes of an older one of its kind.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, Kind kind, bool fromGiven)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.local = kind == Kind.Scale || kind == Kind.Rotate || args.ContainsKey("islocal") && (bool)args["islocal"];
		t.relative = kind == Kind.Rotate;
		t.time = Number(args, "time", 1f);
		t.delay = Number(args, "delay", 0f);
		// With no easetype the ease here is linear, unlike iTween, whose default is easeOutExpo;
		// keys this method does not read, such as oncomplete, are ignored.
		t.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		string[] keys = { "x", "y", "z" };
		Vector3 given = Vector3.zero;
		for (int i = 0; i < 3; i++)
		{
			t.axes[i] = kind == Kind.Color || args.ContainsKey(keys[i]);
			if (args.ContainsKey(keys[i])) Set(ref given, i, Number(args, keys[i], 0));
		}
		if (kind == Kind.Color) t.toColor = (Color)args["color"];
		else t.to = given;
		foreach (iTween other in target.GetComponents<iTween>())
		{
			if (other == t || other.kind != kind) continue;
			bool left = false;
			for (int i = 0; i < 3; i++) left |= other.axes[i] &= !t.axes[i];
			if (!left) Stop(other);
		}
		if (fromGiven)
		{
			t.Begin();
			Vector3 swap = t.from;
			t.from = t.Mix(swap, t.to);
			t.to = swap;
			Color c = t.fromColor;
			t.fromColor = t.toColor;
			t.toColor = c;
			t.Apply(0);
		}
		if (t.time <= 0 && t.delay <= 0)
		{
			if (!t.running) t.Begin();
			t.Apply(1);
			Stop(t);
		}
	}

	static void Stop(iTween t)
	{
		t.enabled = false;
		Destroy(t);
	}

	static void Set(ref Vector3 v, int i, float value)
	{
		if (i == 0) v.x = value;
		else if (i == 1) v.y = value;
		else v.z = value;
	}

	static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

	// the given axes from b, the others from a
	Vector3 Mix(Vector3 a, Vector3 b)
	{
		for (int i = 0; i < 3; i++) if (axes[i]) Set(ref a, i, Get(b, i));
		return a;
	}

	// takes the start value as the object has it now
	void Begin()
	{
		running = true;
		if (kind == Kind.Color) fromColor = GetColor();
		else from = Current();
		if (relative) to = from + to;
		else if (kind != Kind.Color) to = Mix(from, to);
	}

	Vector3 Current()
	{
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Rotate) return transform.localEulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	Color GetColor()
	{
		var sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null) return sprite.color;
		var text = GetComponent<tk2dTextMesh>();
		if (text != null) return text.color;
		return renderer != null ? renderer.material.color : Color.white;
	}

	void Apply(float p)
	{
		if (kind == Kind.Color)
		{
			Color c = Color.Lerp(fromColor, toColor, p);
			var sprite = GetComponent<tk2dBaseSprite>();
			var text = GetComponent<tk2dTextMesh>();
			if (sprite != null) sprite.color = c;
			else if (text != null) text.color = c;
			else if (renderer != null) renderer.material.color = c;
			return;
		}
		Vector3 v = Mix(Current(), Vector3.Lerp(from, to, p));
		if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Rotate) transform.localEulerAngles = v;
		else if (local) transform.localPosition = v;
		else transform.position = v;
	}

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
		case EaseType.easeOutQuart: return 1 - (float)Math.Pow(1 - p, 4);
		case EaseType.easeInOutQuart: return p < 0.5f ? 8 * p * p * p * p : 1 - 8 * (float)Math.Pow(1 - p, 4);
		case EaseType.easeInOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
		default: return p;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float p = time > 0 ? Math.Min(1f, (elapsed - delay) / time) : 1f;
		Apply(Ease(ease, p));
		if (p < 1) return;
		if (loop == LoopType.pingPong)
		{
			Vector3 v = from;
			from = to;
			to = v;
			Color c = fromColor;
			fromColor = toColor;
			toColor = c;
			elapsed = delay;
		}
		else Destroy(this);
	}
}
