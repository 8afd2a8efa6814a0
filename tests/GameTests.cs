/*
 * Checks what the game's scripts do to the scene built by Scene.Load, driving it only through
 * Scene's events and EngineLoop.Run. Each test sets a level first, because that second of frames
 * calls Start on the components, then fires events and runs time before asserting on transforms,
 * components, HUD flags and GameManager's counters. Near compares vectors to 0.01 on each axis,
 * PickUp performs the crane's move-back, grab and drop, and Range samples a value frame by frame.
 * Tests that need several levels call Load again between them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

// The scene and the engine's loop are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene with its own steps and checks what the game's scripts do to it.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test begins with a freshly loaded scene.
	/// </summary>
	public GameTests()
	{
		Scene.Load();
	}

	static List<bl_HudItem> Huds
	{
		get { return bl_HudManager.instance.Huds; }
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.01);
		Assert.Equal(expected.y, actual.y, 0.01);
		Assert.Equal(expected.z, actual.z, 0.01);
	}

	/// <summary>
	/// Does not park first; several tests pick up rocks the flatbed never parked at.
	/// </summary>
	static void PickUp(string rock)
	{
		Scene.MoveBack();
		Assert.True(Scene.Grab(rock));
		Assert.True(Scene.Drop());
	}

	// The lowest and highest value seen frame by frame over that many seconds.
	static float[] Range(Func<float> value, float seconds)
	{
		// Starts at the extremes so the first sample sets both bounds.
		float[] range = { float.MaxValue, float.MinValue };
		// Steps of 1/64 s add up exactly, so 11 seconds gives 704 samples.
		for (float run = 0; run < seconds; run += Time.deltaTime)
		{
			EngineLoop.Run(Time.deltaTime);
			range[0] = Math.Min(range[0], value());
			range[1] = Math.Max(range[1], value());
		}
		return range;
	}

	[Fact]
	public void ParkingPutsTheFlatbedUnderTheCraneAndHandsOverToIt()
	{
		Scene.Level(3);
		cranePosition parking = Get("rock6").GetComponent<cranePosition>();
		Assert.True(Scene.Park("rock6"));
		Transform flatbed = Get("Model_Trucks_Flatbed").transform;
		// The flatbed is a root object, so its local position is also its world position.
		Near(parking.pos, flatbed.localPosition);
		Near(parking.rot, flatbed.eulerAngles);
		Assert.True(flatbed.GetComponent<Rigidbody>().isKinematic);
		EngineLoop.Run(1);
		Assert.Equal(0, Get("Rectangle003").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y);
		Assert.False(Get("steering").activeSelf);
		Assert.True(Get("craneLeft").activeSelf);
		Assert.True(Get("arrowPoint21").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void TheCutterGrabsTheRockBelowItself()
	{
		Scene.Level(3);
		Scene.Park("rock6");
		Scene.MoveBack();
		Assert.True(Scene.Grab("rock6"));
		Transform cutter = Get("cutter").transform;
		Transform rock = Get("rock6").transform;
		Assert.Same(rock, cutter.GetChild(1));
		// The grabbed rock sits at an offset of (1, -1, 1) from the cutter's world position.
		Near(cutter.position + new Vector3(1, -1, 1), rock.position);
		Assert.False(rock.GetComponent<MeshCollider>().enabled);
		Assert.True(Huds[1].Hide);
		Assert.False(Huds[2].Hide);
		Assert.True(Get("cutterArrow").activeSelf);
		Assert.True(Get("steering").activeSelf);
		Assert.False(Get("Model_Trucks_Flatbed").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TheDropOnLevel2LoadsTheDumperTruckAndCompletesTheLoad()
	{
		Scene.Level(2);
		Scene.Park("rock6");
		PickUp("rock6");
		Transform rock = Get("rock6").transform;
		// Child 8 because children 0 to 7 are the parts Load added.
		Assert.Same(rock, Get("DumperTruck1").transform.GetChild(8));
		Assert.True(rock.GetComponent<MeshCollider>().enabled);
		Assert.Equal(200, rock.GetComponent<Rigidbody>().mass);
		Assert.Equal(0, GameManager.Instance.rockCounter);
		Assert.Equal(new[] { false, true, true }, Huds.ConvertAll(hud => hud.Hide));
		Assert.False(Get("rock7").activeSelf);
		Assert.False(Get("rock8").activeSelf);
		Assert.True(Get("rcccam").activeSelf);
		Assert.False(Get("desCam").activeSelf);
		Assert.False(Get("Track").GetComponent<trackGameObjects>().moveback);
		Assert.False(Get("cutter").GetComponent<makechilds>().firstrock);
		EngineLoop.Run(2);
		Assert.Equal(342.35, Get("cutter").transform.localEulerAngles.x, 0.01);
	}

	[Fact]
	public void TheSecondFlatbedUnloadsOnceAndGivesTheControlsBack()
	{
		Scene.Level(3);
		// Level 3 lets the unload zone fire for the second flatbed; rock10 is the middle rock on
		// it.
		Assert.True(Scene.Unload());
		Rigidbody rock = Get("rock10").GetComponent<Rigidbody>();
		Assert.True(rock.isKinematic);
		Assert.False(Get("steering").activeSelf);
		// Timeline from the unload: free rock and active bottom after 2 s, bottom gone and lifter
		// at 236.1 after 3 s, lifter back at 272 with the controls restored after 9.5 s.
		EngineLoop.Run(2);
		Assert.False(rock.isKinematic);
		Assert.True(Get("bottom").activeSelf);
		EngineLoop.Run(1);
		Assert.False(Get("bottom").activeSelf);
		Transform lifter = Get("lifter").transform;
		Assert.Equal(236.1, lifter.localEulerAngles.x, 0.01);
		EngineLoop.Run(6.5f);
		Assert.Equal(272, lifter.localEulerAngles.x, 0.01);
		Assert.True(Get("steering").activeSelf);
		Assert.False(Get("Model_Trucks_Flatbed1").GetComponent<Rigidbody>().isKinematic);
		// The second unload still fires but changes nothing: the rock stays free and the camera
		// stays off.
		Assert.True(Scene.Unload());
		Assert.False(rock.isKinematic);
		Assert.False(Get("unloadCam").activeSelf);
	}

	[Fact]
	public void TheAnimalsCrossTheRoadAndTheBearRoars()
	{
		Scene.Level(3);
		Assert.True(Scene.DriveRoadside());
		Animation bear = Get("BEAR2").GetComponent<Animation>();
		// The bear's timeline after the roadside drive: 11 s stand up, 13 s roar, 15 s back down,
		// 16 s walk, 20 s idle.
		EngineLoop.Run(11);
		Assert.True(bear.IsPlaying("4LegsTo2Legs"));
		EngineLoop.Run(2);
		Assert.True(bear.IsPlaying("2LegsRoar"));
		EngineLoop.Run(2);
		Assert.True(bear.IsPlaying("2LegsTo4Legs"));
		EngineLoop.Run(1);
		Assert.True(bear.IsPlaying("walk"));
		EngineLoop.Run(4);
		Assert.True(bear.IsPlaying("idle4Legs"));
		Near(new Vector3(1840.01f, 155.61f, 1228.74f), bear.transform.position);
		Near(new Vector3(1808.89f, 171.29f, 1210.13f), Get("FOX2").transform.position);
		Assert.True(Get("FOX2").GetComponent<Animation>().IsPlaying("idle1"));
		Near(new Vector3(2075.75f, 50.63f, 1275.32f), Get("ZEBRA2").transform.position);
		Assert.True(Get("ZEBRA2").GetComponent<Animation>().IsPlaying("idleLookAround"));
		Assert.Equal(981.7, Get("STAG2").transform.position.z, 0.01);
		Assert.False(Get("STAG2").GetComponent<Animation>().IsPlaying("walk"));
		Assert.Equal(141.4, Get("leveltruck8").transform.position.x, 0.01);
		Assert.Equal(15, Get("AniamalPrecaution").transform.position.y, 0.01);
	}

	[Fact]
	public void TheMarkersGrowShrinkTurnBobAndPulse()
	{
		Scene.Level(1);
		Transform tag = Get("tag7").transform;
		// After 1 s the tags have grown to full scale; by 6 s they are back at zero and
		// firsttimetag is cleared.
		EngineLoop.Run(1);
		Near(new Vector3(1, 1, 1), tag.localScale);
		EngineLoop.Run(5);
		Near(new Vector3(), tag.localScale);
		Assert.False(GameManager.Instance.firsttimetag);

		Transform destination = Get("destPoint").transform;
		destination.GetComponent<showDest>().ShowDest();
		EngineLoop.Run(1.5f);
		Near(new Vector3(1, 1, 1), destination.localScale);
		EngineLoop.Run(5);
		Near(new Vector3(), destination.localScale);

		// The stop sign turns 100 degrees a second up to 1080 and starts again from 0.
		Transform stop = Get("Stop 3D").transform;
		float before = stop.localEulerAngles.y;
		EngineLoop.Run(1);
		Assert.Equal((before + 100) % 1080, stop.localEulerAngles.y, 0.01);
		// 11 s at 100 degrees a second passes 1080 once, so the range must reach both ends; frames
		// of about 1.56 degrees explain the 2-degree tolerance.
		float[] turn = Range(() => stop.localEulerAngles.y, 11);
		Assert.Equal(0, turn[0], 2.0);
		Assert.Equal(1080, turn[1], 2.0);

		// arrowPoint starts at local y 9 from Load and is expected to rise to 11 and come back
		// within 1.6 s.
		float[] bob = Range(() => Get("arrowPoint").transform.localPosition.y, 1.6f);
		Assert.Equal(9, bob[0], 0.05);
		Assert.Equal(11, bob[1], 0.05);
		// The elastic pulse overshoots 0.025 on its way out.
		Transform pulse = Get("pulseArrow").transform;
		float[] pulsing = Range(() => pulse.localScale.y, 1);
		Assert.Equal(0.02, pulsing[0], 0.0002);
		Assert.True(pulsing[1] > 0.025);
		// Only y is sampled for the overshoot; z must stay at its 0.02 starting scale.
		Assert.Equal(0.02, pulse.localScale.z, 0.0001);
	}

	[Fact]
	public void TheRoadTextureScrollsWithTimeUntilItsSpeedIsZero()
	{
		Scene.Level(3);
		Renderer road = Get("Rectangle001").GetComponent<Renderer>();
		// Level ran one second, so Time.time is 1 and the expected offset is 0.5.
		Assert.Equal(Time.time * 0.5f, road.material.GetTextureOffset("_MainTex").y, 0.0001);
		road.GetComponent<repeattex>().scrollSpeed = 0;
		EngineLoop.Run(1);
		Assert.Equal(0, road.material.GetTextureOffset("_MainTex").y);
	}

	[Fact]
	public void ParkingRulesFollowTheLevel()
	{
		// Level 2 takes the other rocks' parking away for good.
		Scene.Level(2);
		Scene.Park("rock6");
		Assert.Null(Get("rock7").GetComponent<cranePosition>());
		Assert.Null(Get("rock8").GetComponent<BoxCollider>());
		Assert.False(Scene.Park("rock7"));

		// Levels 5 and 7 only switch the others' triggers off; arriving at rock7 hides the arrow.
		Scene.Load();
		Scene.Level(5);
		Scene.Park("rock7");
		Assert.False(Get("rock6").GetComponent<BoxCollider>().enabled);
		Assert.NotNull(Get("rock6").GetComponent<cranePosition>());
		Assert.True(Get("rock8").GetComponent<BoxCollider>().enabled);
		Assert.False(Get("arrowPoint21").GetComponent<MeshRenderer>().enabled);
		Scene.Load();
		Scene.Level(7);
		Scene.Park("rock6");
		Assert.False(Get("rock7").GetComponent<BoxCollider>().enabled);
		Assert.False(Get("rock8").GetComponent<BoxCollider>().enabled);
		Assert.True(Get("arrowPoint21").GetComponent<MeshRenderer>().enabled);

		// A rock parks the flatbed once.
		Transform flatbed = Get("Model_Trucks_Flatbed").transform;
		// Moving the flatbed away and parking again must leave it where it was put.
		flatbed.localPosition = new Vector3();
		Assert.True(Scene.Park("rock6"));
		Near(new Vector3(), flatbed.localPosition);
	}

	[Fact]
	public void TheCutterIgnoresRocksOutsideMoveBackAndWhileCarryingOne()
	{
		Scene.Level(3);
		// The event fires before MoveBack, yet the rock stays unparented.
		Assert.True(Scene.Grab("rock6"));
		Assert.Null(Get("rock6").transform.parent);
		Scene.MoveBack();
		Scene.Grab("rock6");
		Assert.True(Scene.Grab("rock7"));
		Assert.Null(Get("rock7").transform.parent);
		// Two children: temprock and rock6, the only rock grabbed during move-back.
		Assert.Equal(2, Get("cutter").transform.childCount);
	}

	[Fact]
	public void TheDropZoneIgnoresADropWithoutACarriedRockOrOutsideMoveBack()
	{
		Scene.Level(3);
		Scene.MoveBack();
		// A drop with nothing carried still fires, and the grab that follows still works.
		Assert.True(Scene.Drop());
		Assert.True(Scene.Grab("rock6"));
		// Clearing the flag makes the next drop leave the rock on the cutter and the counter at 0.
		Get("Track").GetComponent<trackGameObjects>().moveback = false;
		Assert.True(Scene.Drop());
		Assert.Equal(0, GameManager.Instance.rockCounter);
		Assert.Same(Get("cutter").transform, Get("rock6").transform.parent);
	}

	[Fact]
	public void TruckLevelsStackTheRocksAndSwitchTheTriggersBackOn()
	{
		Scene.Level(7);
		Scene.Park("rock7");
		PickUp("rock7");
		Transform truck = Get("DumperTruck4").transform;
		Assert.True(Get("rock6").GetComponent<BoxCollider>().enabled);
		Assert.True(Get("rock8").GetComponent<BoxCollider>().enabled);
		PickUp("rock6");
		PickUp("rock8");
		// Children 8 to 10 hold the three rocks, in the order they were picked up.
		for (int child = 8; child < 11; child++)
		{
			Assert.Equal(200, truck.GetChild(child).GetComponent<Rigidbody>().mass);
		}
		Assert.Equal(new[] { "rock7", "rock6", "rock8" }, new[] { truck.GetChild(8).gameObject.name, truck.GetChild(9).gameObject.name, truck.GetChild(10).gameObject.name });

		Scene.Load();
		Scene.Level(5);
		Scene.Park("rock6");
		PickUp("rock6");
		Assert.True(Get("rock7").GetComponent<BoxCollider>().enabled);
		PickUp("rock7");
		Assert.NotNull(Get("DumperTruck3").transform.GetChild(9).GetComponent<Rigidbody>());
	}

	[Fact]
	public void DebrisLevelsLowerTheRockOntoTheirSite()
	{
		// Each tuple is a level, the site expected to receive the rock and how far below the usual
		// (1, -1, 1) offset it lands; level 4, for example, expects a y offset of -2.
		foreach (var (level, site, lowered) in new[] { (3, "DebrisSite", 2), (4, "DebrisSite1", 1), (6, "DebrisSite3", 2) })
		{
			Scene.Load();
			Scene.Level(level);
			// Taken from the cutter's position before the pick-up.
			Vector3 carried = Get("cutter").transform.position + new Vector3(1, -1 - lowered, 1);
			PickUp("rock6");
			Assert.Same(Get(site).transform, Get("rock6").transform.parent);
			Near(carried, Get("rock6").transform.position);
		}
	}

	[Fact]
	public void EachLevelCompletesAfterItsCountWithTheParkingPointMoved()
	{
		Vector3 start = Get("PakingPoint").transform.position;
		// Each tuple gives a level, the number of rocks that completes its load and where the
		// parking point goes then.
		var levels = new[]
		{
			(2, 1, start), (3, 2, start), (4, 4, new Vector3(2018.9f, 6.7f, 445.5f)), (5, 2, new Vector3(1745, 18.4f, 469.8f)),
			(6, 4, new Vector3(1535.27f, 10.07f, 419.25f)), (7, 3, new Vector3(1769.26f, 97.3f, 851.77f)), (8, 4, new Vector3(1788.7f, 21.66f, 505.2f)),
		};
		// rock9 is needed only by the levels that take four rocks; it comes from the second
		// flatbed.
		string[] rocks = { "rock6", "rock7", "rock8", "rock9" };
		foreach (var (level, count, parking) in levels)
		{
			Scene.Load();
			Scene.Level(level);
			// Before the last rock the counter rises by one per drop, HUD 0 stays hidden and the
			// parking point stays put; level 3, for example, shows 1 after rock6 and 0 after
			// rock7.
			for (int i = 0; i < count - 1; i++)
			{
				PickUp(rocks[i]);
				Assert.Equal(i + 1, GameManager.Instance.rockCounter);
				Assert.True(Huds[0].Hide);
				Near(start, Get("PakingPoint").transform.position);
			}
			PickUp(rocks[count - 1]);
			Assert.Equal(0, GameManager.Instance.rockCounter);
			Assert.False(Huds[0].Hide);
			Near(parking, Get("PakingPoint").transform.position);
		}
	}

	[Fact]
	public void UnloadingMovesTheParkingPointOnLevels3_6And8Only()
	{
		var moved = new Dictionary<int, Vector3>
		{
			[3] = new Vector3(1626.15f, 64.17f, 665.89f), [6] = new Vector3(2058.3f, 4.9f, 765.4f), [8] = new Vector3(1599.89f, 6.59f, 404.84f),
		};
		for (int level = 1; level <= 8; level++)
		{
			Scene.Load();
			Vector3 start = Get("PakingPoint").transform.position;
			Scene.Level(level);
			Scene.Unload();
			// Levels without an entry expect the parking point to stay where Load put it.
			Near(moved.TryGetValue(level, out Vector3 parking) ? parking : start, Get("PakingPoint").transform.position);
		}
	}

	[Fact]
	public void TheTagsShowOnLevel1Only()
	{
		// On level 2, tag1 must still be at zero scale after 2 s and firsttimetag still set.
		Scene.Level(2);
		EngineLoop.Run(2);
		Near(new Vector3(), Get("tag1").transform.localScale);
		Assert.True(GameManager.Instance.firsttimetag);
	}
}
