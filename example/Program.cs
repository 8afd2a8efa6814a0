/*
 * Plays the level given first on the command line with the rocks named after it, then prints,
 * after each step, only the objects whose described state differs from the previous step. Each
 * step changes the scene either through Scene's events or by running EngineLoop for some seconds.
 * Step then builds a line of state for every scene object, and one for the HUD manager. Note
 * compares each line with the last one stored in seen for that object, so unchanged objects stay
 * quiet. Steps must follow the order in Main: Load, then Level (which runs the Start methods),
 * then the events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays LEVEL with the ROCKs in the scene and prints, after each step, one line for each
/// object whose state the step changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// The animation names State looks for; Array.Find returns the first one the Animation reports
	/// as playing, and "nothing" stands in when none matches.
	/// </summary>
	static readonly string[] clips = { "walk", "idle1", "4LegsTo2Legs", "2LegsRoar", "2LegsTo4Legs", "idle4Legs", "idleLookAround" };
	/// <summary>
	/// The last state line of each object, keyed by reference (GameObject and bl_HudManager do not
	/// override Equals); Note rewrites it on every call.
	/// </summary>
	static readonly Dictionary<object, string> seen = new Dictionary<object, string>();

	public static int Main(string[] args)
	{
		// Exit code 2 means no level, or a first argument that is not an integer; the rock names
		// are not checked here.
		if (args.Length == 0 || !int.TryParse(args[0], out int level))
		{
			Console.WriteLine("usage: dotnet run --project example -- LEVEL ROCK...   (LEVEL 1 to 8; ROCK rock6, rock7 or rock8)");
			return 2;
		}
		Scene.Load();
		// With a null label this only stores the loaded scene's lines, so the first labelled step
		// prints just what Level changed.
		Step(null, true);
		Scene.Level(level);
		Step("level " + level + ", 1 s", true);
		Step("roadside", Scene.DriveRoadside());
		for (int i = 1; i < args.Length; i++)
		{
			Step("park at " + args[i], Scene.Park(args[i]));
			Scene.MoveBack();
			// MoveBack only sets a flag, so this step reports fired true and the change shows in
			// the HUD manager's line as "moveback True".
			Step("move back", true);
			Step("grab " + args[i], Scene.Grab(args[i]));
			Step("drop", Scene.Drop());
			EngineLoop.Run(2);
			Step("2 s", true);
		}
		if (level == 3 || level == 6 || level == 8)
		{
			Step("unload", Scene.Unload());
		}
		// Forty half-second runs cover 20 seconds; half / 2f gives labels 0.5, 1, 1.5 and so on up
		// to 20.
		for (int half = 1; half <= 40; half++)
		{
			EngineLoop.Run(0.5f);
			Step(Text(half / 2f) + " s later", true);
		}
		return 0;
	}

	// Prints what changed since the last step; with no label it only takes note.
	static void Step(string label, bool fired)
	{
		if (!fired)
		{
			Console.WriteLine(label + ": the trigger event does not fire");
		}
		foreach (GameObject o in EngineLoop.Objects)
		{
			Note(label, o, State(o));
		}
		bl_HudManager huds = bl_HudManager.instance;
		// One combined line for the shared state, which reads Huds[0] to Huds[2], the three
		// markers Load adds.
		Note(label, huds, "rock counter " + GameManager.Instance.rockCounter + ", HUDs hidden " + huds.Huds[0].Hide + " " + huds.Huds[1].Hide + " " + huds.Huds[2].Hide
			+ ", moveback " + Scene.Get("Track").GetComponent<trackGameObjects>().moveback + ", firstrock " + Scene.Get("cutter").GetComponent<makechilds>().firstrock);
	}

	static void Note(string label, object key, string state)
	{
		// Prints only for a labelled step when the object is new to seen or its line differs; the
		// stored line is updated either way.
		if (label != null && (!seen.TryGetValue(key, out string before) || before != state))
		{
			Console.WriteLine(label + ": " + state);
		}
		seen[key] = state;
	}

	static string State(GameObject o)
	{
		Transform t = o.transform;
		string line = o.name + (o.activeSelf ? " active" : " inactive");
		// Scans the parent's children to find this object's index; only the matching index appends
		// text.
		for (int i = 0; t.parent != null && i < t.parent.childCount; i++)
		{
			line += t.parent.GetChild(i) == t ? ", child " + i + " of " + t.parent.gameObject.name : "";
		}
		line += ", at " + Text(t.localPosition) + ", rotation " + Text(t.localEulerAngles) + ", scale " + Text(t.localScale);
		foreach (Collider collider in o.GetComponents<Collider>())
		{
			line += ", " + collider.GetType().Name + (collider.enabled ? " on" : " off");
		}
		foreach (Renderer renderer in o.GetComponents<Renderer>())
		{
			line += ", renderer " + (renderer.enabled ? "on" : "off") + ", offset " + Text(renderer.material.GetTextureOffset("_MainTex").y);
		}
		foreach (Rigidbody body in o.GetComponents<Rigidbody>())
		{
			line += (body.isKinematic ? ", kinematic" : ", free") + " body of mass " + Text(body.mass);
		}
		foreach (Animation animation in o.GetComponents<Animation>())
		{
			line += ", playing " + (Array.Find(clips, animation.IsPlaying) ?? "nothing");
		}
		return line;
	}

	static string Text(Vector3 v)
	{
		return "(" + Text(v.x) + ", " + Text(v.y) + ", " + Text(v.z) + ")";
	}

	static string Text(float value)
	{
		// Up to three decimals with a dot whatever the machine's culture: 1.5 gives "1.5", 2 gives
		// "2", 0.0004 gives "0".
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
