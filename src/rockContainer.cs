/*
 * Handles a rock being dropped into this trigger zone. A drop counts only when an object tagged
 * temprock enters while the cutter holds a rock (makechilds.firstrock) and
 * trackGameObjects.moveback is true. It increments GameManager.Instance.rockCounter and moves the
 * carried rock, cutter child 1, onto a dumper truck or debris site chosen by the PlayerPrefs key
 * levelCondiotions. It then clears firstrock so the cutter can pick again. When the counter
 * reaches the mode's target it moves the parking marker and calls showDestination, which resets
 * the counter. Finally it clears moveback and tweens btn1 and the cutter back.
 */
using UnityEngine;

public class rockContainer : MonoBehaviour
{
/// <summary>
/// Driving camera that is turned on when mode 2 finishes.
/// </summary>
public GameObject rcccam;
/// <summary>
/// Camera that is turned off when mode 2 finishes.
/// </summary>
public GameObject desCam;
// Start is called before the first frame update
void Start()
{

}

// Update is called once per frame
void Update()
{

}
void OnTriggerEnter(Collider other){
if(other.gameObject.tag=="temprock" && 
	GameObject.Find("cutter").GetComponent<makechilds>().firstrock && 
	GameObject.Find("Track").GetComponent<trackGameObjects>().moveback){
// Counts drops in the current mode; showDestination sets it back to 0.
GameManager.Instance.rockCounter++;
print("droprocks");
// Hud 1 shown and Hud 2 hidden, the reverse of what makechilds sets on pickup.
bl_HudManager.instance.Huds[1].Hide = false;
bl_HudManager.instance.Huds[2].Hide = true;
if (PlayerPrefs.GetInt("levelCondiotions") == 2)
{
	// The rock moves to DumperTruck1, and child 8 (the ninth child) then gets its mesh collider
	// back and a 200-mass rigidbody, so it settles in the bed under physics.
	GameObject.Find("cutter").transform.GetChild(1).transform.parent = GameObject.Find("DumperTruck1").transform;
	GameObject.Find("DumperTruck1").transform.GetChild(8).gameObject.GetComponent<MeshCollider>().enabled = true;
	GameObject.Find("DumperTruck1").transform.GetChild(8).gameObject.AddComponent<Rigidbody>();
	GameObject.Find("DumperTruck1").transform.GetChild(8).gameObject.GetComponent<Rigidbody>().mass = 200f;
}
if (PlayerPrefs.GetInt("levelCondiotions") == 3)
{
	// Mode 3: the rock is lowered by 2 units and then made a child of DebrisSite; setting parent
	// keeps its world position.
	GameObject.Find("cutter").transform.GetChild(1).transform.position = new Vector3(GameObject.Find("cutter").transform.GetChild(1).transform.position.x,
				GameObject.Find("cutter").transform.GetChild(1).transform.position.y - 2, GameObject.Find("cutter").transform.GetChild(1).transform.position.z);
	GameObject.Find("cutter").transform.GetChild(1).transform.parent = GameObject.Find("DebrisSite").transform;
}
else if (PlayerPrefs.GetInt("levelCondiotions") == 4)
{

	// Mode 4: the same as mode 3, but lowered by 1 unit and placed under DebrisSite1.
	GameObject.Find("cutter").transform.GetChild(1).transform.position = new Vector3(GameObject.Find("cutter").transform.GetChild(1).transform.position.x,
				GameObject.Find("cutter").transform.GetChild(1).transform.position.y - 1, GameObject.Find("cutter").transform.GetChild(1).transform.position.z);
				GameObject.Find("cutter").transform.GetChild(1).transform.parent = GameObject.Find("DebrisSite1").transform;
}
else if (PlayerPrefs.GetInt("levelCondiotions") == 5)
{
	// Mode 5: drop n goes to DumperTruck3 and child 7+n gets physics, so the first drop sets up
	// child 8 and the second sets up child 9.
	GameObject.Find("cutter").transform.GetChild(1).transform.parent=GameObject.Find ("DumperTruck3").transform ;
	if(GameManager.Instance.rockCounter==1){
		GameObject.Find ("DumperTruck3").transform.GetChild (8).gameObject.GetComponent<MeshCollider> ().enabled=true;
		GameObject.Find ("DumperTruck3").transform.GetChild (8).gameObject.AddComponent<Rigidbody> ();
		GameObject.Find ("DumperTruck3").transform.GetChild (8).gameObject.GetComponent<Rigidbody> ().mass = 200;
	} 
	else if(GameManager.Instance.rockCounter==2){
		GameObject.Find ("DumperTruck3").transform.GetChild (9).gameObject.GetComponent<MeshCollider> ().enabled=true;
		GameObject.Find ("DumperTruck3").transform.GetChild (9).gameObject.AddComponent<Rigidbody> ();
		GameObject.Find ("DumperTruck3").transform.GetChild (9).gameObject.GetComponent<Rigidbody> ().mass = 200;
	}

// Turns back on the BoxCollider that cranePosition turned off, chosen by which rock sits at child
// 8, so the remaining rock can be reached.
if (GameObject.Find ("DumperTruck3").transform.GetChild (8).gameObject.name == "rock6") {

			GameObject.Find ("rock7").GetComponent<BoxCollider> ().enabled = true;
		}
	
		else if (GameObject.Find ("DumperTruck3").transform.GetChild (8).gameObject.name == "rock7") {
			GameObject.Find ("rock6").GetComponent<BoxCollider> ().enabled = true;
		}
	}

	else if (PlayerPrefs.GetInt ("levelCondiotions") == 6)
	{

		// Mode 6: lowered by 2 units and placed under DebrisSite3.
		GameObject.Find ("cutter").transform.GetChild (1).transform.position = new Vector3 (GameObject.Find ("cutter").transform.GetChild (1).transform.position.x,
			GameObject.Find ("cutter").transform.GetChild (1).transform.position.y - 2, GameObject.Find ("cutter").transform.GetChild (1).transform.position.z);
		GameObject.Find ("cutter").transform.GetChild (1).transform.parent = GameObject.Find ("DebrisSite3").transform;
	}
	else if (PlayerPrefs.GetInt ("levelCondiotions") == 7)
	{
		// Mode 7: counter values 1, 2 and 3 set up children 8, 9 and 10 of DumperTruck4.
		GameObject.Find ("cutter").transform.GetChild(1).transform.parent=GameObject.Find ("DumperTruck4").transform ;

		if(GameManager.Instance.rockCounter==1){
			GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.GetComponent<MeshCollider> ().enabled=true;
			GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.AddComponent<Rigidbody> ();
			GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.GetComponent<Rigidbody> ().mass = 200;
		} else if(GameManager.Instance.rockCounter==2){
			GameObject.Find ("DumperTruck4").transform.GetChild (9).gameObject.GetComponent<MeshCollider> ().enabled = true;
			GameObject.Find ("DumperTruck4").transform.GetChild (9).gameObject.AddComponent<Rigidbody> ();
			GameObject.Find ("DumperTruck4").transform.GetChild (9).gameObject.GetComponent<Rigidbody> ().mass = 200;
		}
		else if(GameManager.Instance.rockCounter==3)
		{
			GameObject.Find ("DumperTruck4").transform.GetChild (10).gameObject.GetComponent<MeshCollider> ().enabled = true;
			GameObject.Find ("DumperTruck4").transform.GetChild (10).gameObject.AddComponent<Rigidbody> ();
			GameObject.Find ("DumperTruck4").transform.GetChild (10).gameObject.GetComponent<Rigidbody> ().mass = 200;
		}
		// Turns the other two rocks' colliders back on, chosen by which rock was loaded first at
		// child 8.
		if (GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.name == "rock6") {
			
			GameObject.Find ("rock7").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("rock8").GetComponent<BoxCollider> ().enabled = true;
		}
		else if (GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.name == "rock7") {
			GameObject.Find ("rock6").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("rock8").GetComponent<BoxCollider> ().enabled = true;
		}
		else if (GameObject.Find ("DumperTruck4").transform.GetChild (8).gameObject.name == "rock8")
		{
			GameObject.Find ("rock6").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("rock7").GetComponent<BoxCollider> ().enabled = true;
		}

	}
	else if (PlayerPrefs.GetInt ("levelCondiotions") == 8)
	{
		// Mode 8 only moves the rock under DumperTruck5 and adds no physics.
		GameObject.Find ("cutter").transform.GetChild (1).transform.parent = GameObject.Find ("DumperTruck5").transform;
	}
// Lets makechilds pick up the next rock.
GameObject.Find("cutter").GetComponent<makechilds>().firstrock=false;
// Drops needed per mode: 2 needs 1, 3 needs 2, 4 needs 4, 5 needs 2, 6 needs 4, 7 needs 3 and 8
// needs 4. Every branch except modes 2 and 3 moves the PakingPoint marker, and every branch ends
// in showDestination.
if(GameManager.Instance.rockCounter==1 && PlayerPrefs.GetInt("levelCondiotions")==2){
	
		// Mode 2 is done after one rock, so the other two rocks are deactivated and the view
		// switches from desCam to rcccam.
		GameObject.Find ("rock7").SetActive (false);
		GameObject.Find ("rock8").SetActive (false);
		GameObject.Find ("destPoint").GetComponent<showDest> ().ShowDest ();
		desCam.SetActive (false);
		rcccam.SetActive (true);
		showDestination ();
}
else if(GameManager.Instance.rockCounter==2 && PlayerPrefs.GetInt("levelCondiotions")==3){
	showDestination ();
}
else if(GameManager.Instance.rockCounter==4 && PlayerPrefs.GetInt("levelCondiotions")==4){
		GameObject.Find("PakingPoint").transform.localPosition=new Vector3(2018.9f,6.7f,445.5f);
		GameObject.Find("PakingPoint").transform.eulerAngles=new Vector3(90,4.85f,0);
		showDestination ();
	}
else if(GameManager.Instance.rockCounter==2 && PlayerPrefs.GetInt("levelCondiotions")==5){
		GameObject.Find("PakingPoint").transform.localPosition=new Vector3(1745,18.4f,469.8f);
		GameObject.Find("PakingPoint").transform.eulerAngles=new Vector3(90,-43.33f,0);
		showDestination ();
		GameObject.Find ("destPoint").GetComponent<showDest> ().ShowDest ();
	}
		else if(GameManager.Instance.rockCounter==4 && PlayerPrefs.GetInt("levelCondiotions")==6){
	GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (1535.27f, 10.07f, 419.25f);
	GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 394.66f, 0f);

		showDestination ();

	}
	else if(GameManager.Instance.rockCounter==3 && PlayerPrefs.GetInt("levelCondiotions")==7){
	GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (1769.26f, 97.3f, 851.77f);
	GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 310.08f, 0f);

		showDestination ();
		GameObject.Find ("destPoint").GetComponent<showDest> ().ShowDest ();


	}
	else if(GameManager.Instance.rockCounter==4 && PlayerPrefs.GetInt("levelCondiotions")==8){
	GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (1788.7f, 21.66f, 505.2f);
	GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 391.05f, 0);

		showDestination ();

	}

// Cleared so that no later drop counts until moveback is true again.
GameObject.Find("Track").GetComponent<trackGameObjects>().moveback=false;
 // btn1 slides to local y 0.17 over 0.3 s, and the cutter turns to local (342.35, 0, 0) over 1.5
 // s.
 iTween.MoveTo(GameObject.Find("btn1"),
					  iTween.Hash("y", 0.17f,
					  "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
 iTween.RotateTo(GameObject.Find("cutter"),
					  iTween.Hash("x",  342.35f,"y",  0f,"z",  0f, "time", 1.5f,
					  "islocal", true, "easetype", iTween.EaseType.linear));

}
}
/// <summary>
/// Closes a mode's round of drops: sets the counter back to 0, shows Hud 0 and hides Huds 1 and 2.
/// </summary>
void showDestination()
{
GameManager.Instance.rockCounter = 0;
bl_HudManager.instance.Huds[0].Hide = false;
bl_HudManager.instance.Huds[1].Hide = true;
bl_HudManager.instance.Huds[2].Hide = true;
}
}
