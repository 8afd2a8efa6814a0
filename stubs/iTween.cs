// Stand-in for the iTween tweening asset: a small tweener written from the game's calls to it.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One tween of an object's position, angles or scale, run as a component on that object by the
/// engine's loop.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	private string kind;
	private Hashtable args;
	private float begin;
	private float time;
	private bool running;
	private bool add;
	private Vector3 from;
	private Vector3 to;

	/// <summary>
	/// Pairs of name and value; names ignore case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args, true);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	// A tween asked for again with the same arguments goes on; any other replaces it when it starts.
	private static void Launch(GameObject target, string kind, Hashtable args, bool add = false)
	{
		foreach (iTween other in target.GetComponents<iTween>())
		{
			if (other.kind == kind && other.add == add && Same(other.args, args))
			{
				return;
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.add = add;
		tween.begin = Time.time + Number("delay", 0, args);
	}

	private static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
		{
			return false;
		}
		foreach (DictionaryEntry entry in a)
		{
			if (!b.ContainsKey(entry.Key) || !Equals(b[entry.Key], entry.Value))
			{
				return false;
			}
		}
		return true;
	}

	private static float Number(string name, float otherwise, Hashtable args)
	{
		return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : otherwise;
	}

	void Update()
	{
		if (Time.time < begin)
		{
			return;
		}
		if (!running)
		{
			// Start values are read when the tween starts, after its delay.
			running = true;
			foreach (iTween other in gameObject.GetComponents<iTween>())
			{
				if (other != this && other.kind == kind)
				{
					Destroy(other);
				}
			}
			from = Value;
			to = new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
			if (add)
			{
				// RotateAdd turns by the amounts given, whole turns included.
				to = from + new Vector3(Number("x", 0, args), Number("y", 0, args), Number("z", 0, args));
			}
			else if (kind == "rotate")
			{
				// RotateTo takes the shortest way round to the target angles.
				from = new Vector3(Nearest(from.x, to.x), Nearest(from.y, to.y), Nearest(from.z, to.z));
			}
			time = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1, args) : Number("time", 1, args);
		}
		float t = time > 0 ? (Time.time - begin) / time : 1;
		object loop = args["looptype"];
		if (loop is LoopType.loop)
		{
			t %= 1;
		}
		else if (loop is LoopType.pingPong)
		{
			t %= 2;
			t = t > 1 ? 2 - t : t;
		}
		else if (t >= 1)
		{
			Value = to;
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
			{
				((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
			}
			return;
		}
		if (args["easetype"] is EaseType.easeOutElastic)
		{
			t = (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
		}
		Value = from + (to - from) * t;
	}

	// The angle equal to from that lies within half a turn of to.
	private static float Nearest(float from, float to)
	{
		float turn = (to - from) % 360;
		return to - (turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn);
	}

	private Vector3 Value
	{
		get
		{
			bool local = args["islocal"] is true;
			if (kind == "move")
			{
				return local ? transform.localPosition : transform.position;
			}
			if (kind == "rotate")
			{
				return local ? transform.localEulerAngles : transform.eulerAngles;
			}
			return transform.localScale;
		}
		set
		{
			bool local = args["islocal"] is true;
			if (kind == "move" && local)
			{
				transform.localPosition = value;
			}
			else if (kind == "move")
			{
				transform.position = value;
			}
			else if (kind == "rotate" && local)
			{
				transform.localEulerAngles = value;
			}
			else if (kind == "rotate")
			{
				transform.eulerAngles = value;
			}
			else
			{
				transform.localScale = value;
			}
		}
	}
}
