/*
 * Runs a timed dumping sequence the first time the object named Colliders enters this trigger. It
 * parks Model_Trucks_Flatbed1, freezes rock9 to rock11, turns on the cutscene camera, tilts the
 * bottom piece and rotates the lifter with iTween. Invoke and iTween callbacks then free the rocks
 * after 2 s and hide the bottom after 3 s. When the first rotation finishes, movelifterback swings
 * the lifter back, and show finally switches off the camera and returns control. The once flag
 * keeps the sequence from starting again.
 */
using UnityEngine;

public class dropRocks : MonoBehaviour
{
	private bool once;
	public GameObject cam;
	public GameObject bottom;

	// Start is called before the first frame update
	void Start()
	{
		once = false;
	}

	// Update is called once per frame
	void Update()
	{

	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders" && !once)
		{
			GameObject.Find("Model_Trucks_Flatbed1").transform.localPosition = new Vector3(1764.33f, 23.2f, 489.89f);
			GameObject.Find("Model_Trucks_Flatbed1").transform.eulerAngles = new Vector3(347.77f, 304.13f, 8.81f);
			// i runs 9, 10, 11, so rock9, rock10 and rock11 are held still until moveobj frees
			// them 2 s later.
			for (int i=9;i<12;i++){
			GameObject.Find("rock"+i).GetComponent<Rigidbody>().isKinematic=true;	
			}
			cam.SetActive(true);
			GameObject.Find("bottom").transform.localPosition = new Vector3(0, 0.05f, 0.95f);
			GameObject.Find("bottom").transform.eulerAngles = new Vector3(334.26f, 2.033943E-06f, -1.35587E-12f);
			Invoke("moveobj",2);
			GameObject.Find("Model_Trucks_Flatbed1").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("Track").GetComponent<trackGameObjects>().hideControls();
			// Hud 0 is shown and Huds 1 and 2 are hidden while the load is dumped.
			bl_HudManager.instance.Huds[1].Hide = true;
			bl_HudManager.instance.Huds[2].Hide = true;
			bl_HudManager.instance.Huds[0].Hide = false;
			// In modes 3, 6 and 8 the parking marker moves to that mode's next target; in other
			// modes it stays where it is.
			if (PlayerPrefs.GetInt("levelCondiotions") == 3)
			{
				GameObject.Find("PakingPoint").transform.localPosition = new Vector3(1626.15f, 64.17f, 665.89f);
				GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 44.5f, 0f);
			}
			if (PlayerPrefs.GetInt("levelCondiotions") == 6)
			{
				GameObject.Find("PakingPoint").transform.localPosition = new Vector3(2058.3f,4.9f,765.4f );
				GameObject.Find("PakingPoint").transform.eulerAngles= new Vector3 (90,210.62f,0);
			}
			if (PlayerPrefs.GetInt("levelCondiotions") == 8)
			{
				GameObject.Find("PakingPoint").transform.localPosition =new Vector3 (1599.89f,6.59f,404.84f);
				GameObject.Find("PakingPoint").transform.eulerAngles =new Vector3 (90,353.35f,0);
			}
			// The lifter turns to local x 236.1 over 2 s after a 1 s delay, and iTween then calls
			// movelifterback on this object.
			iTween.RotateTo(GameObject.Find("lifter"),
					iTween.Hash("x",  236.1f, "time", 2.0f,
					"delay", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear,
					"oncomplete", "movelifterback", "oncompletetarget",
					this.gameObject));
			GameObject.Find("outsideColider").SetActive (false);
			Invoke("hideB",3);
			once = true;
		}
	}
	void hideB(){
		
		bottom.SetActive (false);
	}
	void moveobj(){
		for (int i=9;i<12;i++){
			GameObject.Find("rock"+i).GetComponent<Rigidbody>().isKinematic = false;	
		}
	}

	/// <summary>
	/// Turns the lifter back to local x 272 over 1.5 s after a 5 s delay, then calls show.
	/// </summary>
	void movelifterback()
	{
		print("move back");
		iTween.RotateTo(GameObject.Find("lifter"),
					iTween.Hash("x",  272f, "time", 1.5f,
					"delay", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear,"oncomplete",
					"show", "oncompletetarget",
					this.gameObject));
	}
	/// <summary>
	/// Ends the sequence by turning off the cutscene camera, unfreezing the truck and showing the
	/// controls again.
	/// </summary>
	void show()
	{
		cam.SetActive(false);
		GameObject.Find("Model_Trucks_Flatbed1").GetComponent<Rigidbody>().isKinematic = false;
		GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
	}
}
