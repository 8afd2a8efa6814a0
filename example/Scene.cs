/*
 * Builds the game's scene in code and fires the trigger events that driving and the crane produce.
 * Load empties EngineLoop and creates the objects in a fixed order, adding the game's components,
 * whose Awake runs as each is added. Get finds objects by name in that creation order, and Enter
 * is the single path through which every event delivers OnTriggerEnter. Level must run after Load
 * and before any event, since its one second of frames is what calls Start on the components. Each
 * event method returns whether the message was sent, not what the receiving script did with it.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: builds the scene in code with the values a scene
/// would give their fields, and raises the trigger events that driving and the crane would cause.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The four path triggers DriveRoadside enters, in this order.
	/// </summary>
	public static readonly string[] Roadside = { "path2", "path3", "path4", "path5" };

	public static void Load()
	{
		// Resets objects, time, PlayerPrefs, Invokes and coroutines, so Load can be called again
		// for a fresh scene, as the tests do.
		EngineLoop.Clear();
		trackGameObjects track = Add("Track").AddComponent<trackGameObjects>();
		track.controls = new[] { Add("steering"), Add("accelerator"), Add("brake") };
		// The crane buttons start inactive, while the driving controls start active.
		track.craneButtons = new[] { Off(Add("craneLeft")), Off(Add("craneRight")) };
		Add("GameManager").AddComponent<GameManager>();
		// Awake runs inside AddComponent, so GameManager.Instance and bl_HudManager.instance are
		// set from here on.
		bl_HudManager huds = Add("HudManager").AddComponent<bl_HudManager>();
		// The destination, the rocks and the drop zone; only the rocks' is shown at first.
		huds.Huds.AddRange(new[] { new bl_HudItem { Hide = true }, new bl_HudItem(), new bl_HudItem { Hide = true } });

		Truck("Model_Trucks_Flatbed", new Vector3(1500, 10, 400));
		// The second flatbed carries rocks 9 to 11; the first flatbed is the one driven, parked
		// and checked at the roadside.
		GameObject flatbed1 = Truck("Model_Trucks_Flatbed1", new Vector3(1740, 20, 470));
		// The arguments are the trigger's position and then the flatbed's parking position and
		// angles, handed to cranePosition.
		Rock("rock6", new Vector3(1650, 12, 470), new Vector3(1642.5f, 13.2f, 462.8f), new Vector3(0, 38.5f, 0));
		Rock("rock7", new Vector3(1690, 14, 505), new Vector3(1681.9f, 14.6f, 497.3f), new Vector3(0, 121.7f, 0));
		Rock("rock8", new Vector3(1725, 16, 530), new Vector3(1717.4f, 16.1f, 521.6f), new Vector3(0, 204.2f, 0));
		for (int i = 9; i < 12; i++)
		{
			// Rocks 9 to 11 sit at local z -1, 0 and 1 on flatbed1; they have no BoxCollider, so
			// Park on them never fires, while Grab can still use their MeshCollider.
			GameObject rock = Add("rock" + i, flatbed1, new Vector3(0, 1.2f, i - 10));
			rock.tag = "rock";
			rock.AddComponent<MeshCollider>();
			rock.AddComponent<Rigidbody>();
		}

		// The carried rock becomes the cutter's child 1, after "temprock".
		GameObject cutter = Trigger("cutter", new Vector3(1665, 31, 478));
		cutter.transform.localEulerAngles = new Vector3(300, 0, 0);
		cutter.AddComponent<makechilds>().arrow = Off(Add("cutterArrow"));
		// temprock is the cutter's child 0, and its BoxCollider is the collider Drop delivers to
		// the drop zone.
		Add("temprock", cutter, new Vector3(0, -2, 0)).AddComponent<BoxCollider>().gameObject.tag = "temprock";

		rockContainer container = Trigger("dropZone", new Vector3(1600, 12, 520)).AddComponent<rockContainer>();
		container.rcccam = Off(Add("rcccam"));
		container.desCam = Add("desCam");
		foreach (string name in new[] { "DumperTruck1", "DumperTruck3", "DumperTruck4", "DumperTruck5" })
		{
			GameObject dumper = Add(name, null, new Vector3(1600, 10, 520));
			// Eight parts per dumper truck fill children 0 to 7, so a rock placed in one lands at
			// child 8 or later.
			for (int part = 0; part < 8; part++)
			{
				Add("part" + part, dumper);
			}
		}
		Add("DebrisSite", null, new Vector3(1610, 8, 540));
		Add("DebrisSite1", null, new Vector3(1630, 8, 560));
		Add("DebrisSite3", null, new Vector3(1650, 8, 580));
		Add("PakingPoint", null, new Vector3(1580, 8, 430)).transform.eulerAngles = new Vector3(90, 0, 0);
		Add("btn1", null, new Vector3(0, 0.25f, 0));
		// destPoint starts at zero scale; the tests show ShowDest growing it to 1 and back to
		// zero.
		Add("destPoint").AddComponent<showDest>().transform.localScale = new Vector3();
		Add("arrowPoint21").AddComponent<MeshRenderer>().enabled = false;

		dropRocks unloading = Trigger("unloadZone", new Vector3(1760, 22, 490)).AddComponent<dropRocks>();
		unloading.cam = Off(Add("unloadCam"));
		// bottom is a child of flatbed1, so its position is local to that truck.
		unloading.bottom = Add("bottom", flatbed1, new Vector3(0, 0.6f, 0.95f));
		Add("lifter", flatbed1).transform.localEulerAngles = new Vector3(272, 0, 0);
		Add("outsideColider");

		foreach (string name in new[] { "Rectangle001", "Rectangle003" })
		{
			GameObject road = Add(name);
			road.AddComponent<MeshRenderer>();
			// With speed 0.5 the tests expect the texture offset's y to equal Time.time times 0.5.
			road.AddComponent<repeattex>().scrollSpeed = 0.5f;
		}

		Trigger("path2", new Vector3(1780, 160, 950)).AddComponent<pathcollider2>();
		Trigger("path3", new Vector3(130, 5, 300)).AddComponent<pathcollider3>();
		Trigger("path4", new Vector3(1800, 170, 1200)).AddComponent<pathcollider4>();
		Trigger("path5", new Vector3(2050, 50, 1250)).AddComponent<pathcollider5>();
		Add("STAG2", null, new Vector3(1790, 160, 960)).AddComponent<Animation>();
		Add("FOX2", null, new Vector3(1790, 171.29f, 1195)).AddComponent<Animation>();
		Add("BEAR2", null, new Vector3(1820, 155.61f, 1215)).AddComponent<Animation>();
		Add("ZEBRA2", null, new Vector3(2060, 50.63f, 1260)).AddComponent<Animation>();
		Add("AniamalPrecaution", null, new Vector3(1820, 15, 1190));
		Add("leveltruck8", null, new Vector3(120, 5, 300));

		Add("arrowMarker").AddComponent<pointArrow>();
		Add("arrowPoint", null, new Vector3(0, 9, 0));
		Add("pulseArrow").AddComponent<scaleArrow>().transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		Add("stopSign").AddComponent<rotateStop>();
		Add("Stop 3D");
		Add("tags").AddComponent<tagScrript>();
		// tag1 to tag10 start at zero scale; on level 1 the tests see them grow to 1 and shrink
		// back.
		for (int i = 1; i <= 10; i++)
		{
			Add("tag" + i).transform.localScale = new Vector3();
		}
	}

	/// <summary>
	/// Any object of the scene by name, active or not.
	/// </summary>
	public static GameObject Get(string name)
	{
		// Linear scan in creation order: the first object of that name wins, and inactive objects
		// are found too, unlike GameObject.Find.
		foreach (GameObject o in EngineLoop.Objects)
		{
			if (o.name == name)
			{
				return o;
			}
		}
		// Null means no object has that name.
		return null;
	}

	/// <summary>
	/// As the engine's physics would: fires only when both colliders are enabled and both objects
	/// active, sending OnTriggerEnter with the other collider to the trigger's object.
	/// </summary>
	public static bool Enter(GameObject trigger, Collider other)
	{
		// Only a BoxCollider counts as the trigger's own collider; a rock's MeshCollider plays no
		// part in Park.
		Collider own = trigger.GetComponent<BoxCollider>();
		// activeInHierarchy also checks parents, so a child of an inactive object cannot fire or
		// be detected.
		if (own == null || !own.enabled || other == null || !other.enabled || !trigger.activeInHierarchy || !other.gameObject.activeInHierarchy)
		{
			return false;
		}
		// Every MonoBehaviour on the trigger object that declares OnTriggerEnter receives the
		// other collider.
		trigger.SendMessage("OnTriggerEnter", other);
		return true;
	}

	public static void Level(int level)
	{
		// Stored in memory only; Clear in Load wipes it.
		PlayerPrefs.SetInt("levelCondiotions", level);
		// One second is 64 frames of 1/64 s; the first frame calls Start on every behaviour added
		// so far.
		EngineLoop.Run(1);
	}

	public static bool DriveRoadside()
	{
		bool fired = true;
		foreach (string name in Roadside)
		{
			// &= keeps entering the remaining triggers after a failure; the result is true only
			// when all four fired.
			fired &= Enter(Get(name), Colliders("Model_Trucks_Flatbed"));
		}
		return fired;
	}

	public static bool Park(string rock)
	{
		return Enter(Get(rock), Colliders("Model_Trucks_Flatbed"));
	}

	// As the crane's control would, when the crane starts to move back.
	public static void MoveBack()
	{
		Get("Track").GetComponent<trackGameObjects>().moveback = true;
	}

	public static bool Grab(string rock)
	{
		return Enter(Get("cutter"), Get(rock).GetComponent<MeshCollider>());
	}

	public static bool Drop()
	{
		return Enter(Get("dropZone"), Get("temprock").GetComponent<BoxCollider>());
	}

	public static bool Unload()
	{
		return Enter(Get("unloadZone"), Colliders("Model_Trucks_Flatbed1"));
	}

	private static Collider Colliders(string truck)
	{
		// Relies on the "Colliders" child that Truck adds first, so it is child 0.
		return Get(truck).transform.GetChild(0).GetComponent<BoxCollider>();
	}

	private static GameObject Add(string name, GameObject parent = null, Vector3 position = new Vector3())
	{
		GameObject o = new GameObject(name);
		// The parent is set first, so the position that follows is local to it; without a parent
		// it is the world position.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = position;
		return o;
	}

	private static GameObject Trigger(string name, Vector3 position)
	{
		GameObject trigger = Add(name, null, position);
		trigger.AddComponent<BoxCollider>();
		return trigger;
	}

	private static GameObject Truck(string name, Vector3 position)
	{
		GameObject truck = Add(name, null, position);
		// The truck is a root object, so its world angles equal its local ones.
		truck.transform.eulerAngles = new Vector3(0, 90, 0);
		truck.AddComponent<Rigidbody>();
		Add("Colliders", truck).AddComponent<BoxCollider>();
		return truck;
	}

	private static void Rock(string name, Vector3 position, Vector3 pos, Vector3 rot)
	{
		// The BoxCollider added by Trigger is what Park enters, and the MeshCollider is what Grab
		// delivers to the cutter.
		GameObject rock = Trigger(name, position);
		rock.tag = "rock";
		rock.AddComponent<MeshCollider>();
		cranePosition parking = rock.AddComponent<cranePosition>();
		parking.pos = pos;
		parking.rot = rot;
	}

	private static GameObject Off(GameObject o)
	{
		// Returns the same object so creation and deactivation fit in one expression.
		o.SetActive(false);
		return o;
	}
}
