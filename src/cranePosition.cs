/*
 * Parks the flatbed truck at a set pose when the object named Colliders enters this trigger,
 * freezes its physics, stops two scrolling textures and swaps the driving controls for crane
 * buttons. The rocks rock6, rock7 and rock8 each carry this component, and the first one reached
 * switches off the others' triggers so only one rock is handled at a time. How it does that
 * depends on the integer under the PlayerPrefs key levelCondiotions: mode 2 destroys the other
 * rocks' components for good, while modes 5 and 7 only disable their colliders, which
 * rockContainer enables again after a drop.
 */
using UnityEngine;

public class cranePosition : MonoBehaviour
{
/// <summary>
/// Local position the truck is snapped to, copied one component at a time.
/// </summary>
public Vector3 pos;
/// <summary>
/// Applied through eulerAngles, so these are world-space angles, not local ones.
/// </summary>
public Vector3 rot;
/// <summary>
/// Set on the first qualifying entry and never cleared in this class, so each instance reacts once.
/// </summary>
public bool stopTrigger;
// Start is called before the first frame update
void Start()
{
stopTrigger=false;
}

// Update is called once per frame
void Update()
{

}

void OnTriggerEnter(Collider other)
{
if(other.gameObject.name=="Colliders" && !stopTrigger){
		GameObject.Find("Model_Trucks_Flatbed").transform.localPosition=new Vector3(pos.x,pos.y,pos.z);
		GameObject.Find("Model_Trucks_Flatbed").transform.eulerAngles=new Vector3(rot.x,rot.y,rot.z);
		// Kinematic so physics cannot move the truck off the parked pose.
		GameObject.Find("Model_Trucks_Flatbed").GetComponent<Rigidbody>().isKinematic = true;
		// With zero speed, repeattex computes an offset of 0 every frame, so the texture snaps
		// back and stays still.
		GameObject.Find("Rectangle001").GetComponent<repeattex>().scrollSpeed=0;
		GameObject.Find("Rectangle003").GetComponent<repeattex>().scrollSpeed=0;
		GameObject.Find("Track").GetComponent<trackGameObjects>().hideControls();
		GameObject.Find("Track").GetComponent<trackGameObjects>().ShowCraneButtons();
	// stopTrigger is still false here because of the outer check, so the arrow marker is shown on
	// every entry that gets this far.
	if (!stopTrigger)
	{
		GameObject.Find("arrowPoint21").GetComponent<MeshRenderer>().enabled = true;
	}
	
		stopTrigger = true;
		// Mode 2: the other two rocks lose this component and their BoxCollider, then this rock
		// loses both as well.
		if (PlayerPrefs.GetInt("levelCondiotions") == 2)
		{
			if (this.gameObject.name == "rock6")
			{
				Destroy(GameObject.Find("rock7").GetComponent<cranePosition>());
				Destroy(GameObject.Find("rock8").GetComponent<cranePosition>());
				Destroy(GameObject.Find("rock7").GetComponent<BoxCollider>());
				Destroy(GameObject.Find("rock8").GetComponent<BoxCollider>());
			}
			else if (this.gameObject.name == "rock7")
			{
                Destroy(GameObject.Find("rock6").GetComponent<cranePosition>());
                Destroy(GameObject.Find("rock8").GetComponent<cranePosition>());
                Destroy(GameObject.Find("rock6").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("rock8").GetComponent<BoxCollider>());
			}
			else if (this.gameObject.name == "rock8")
			{
                Destroy(GameObject.Find("rock7").GetComponent<cranePosition>());
                Destroy(GameObject.Find("rock6").GetComponent<cranePosition>());
                Destroy(GameObject.Find("rock7").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("rock6").GetComponent<BoxCollider>());
			}
			Destroy(this.gameObject.GetComponent<BoxCollider>());
			Destroy(this.gameObject.GetComponent<cranePosition>());
		}
		else if (PlayerPrefs.GetInt("levelCondiotions") == 5)
		{
			// Mode 5: only colliders are disabled, so rockContainer can turn them back on once the
			// rock is loaded.
			if (this.gameObject.name == "rock6")
			{
				GameObject.Find("rock7").GetComponent<BoxCollider>().enabled = false ;
			}
			else if (this.gameObject.name == "rock7")
			{
				
				// Touching rock7 also hides the arrow marker shown above.
				GameObject.Find("rock6").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("arrowPoint21").GetComponent<MeshRenderer>().enabled = false;
			}
			else if (this.gameObject.name == "rock8")
			{
				GameObject.Find("rock7").GetComponent<BoxCollider>().enabled = false ;
				GameObject.Find("rock6").GetComponent<BoxCollider>().enabled = false;
			}
			}
			else if (PlayerPrefs.GetInt("levelCondiotions") == 7)
			{
				// Mode 7: as in mode 5 but across all three rocks.
				if (this.gameObject.name == "rock6")
				{
					GameObject.Find("rock7").GetComponent<BoxCollider>().enabled = false ;
					GameObject.Find("rock8").GetComponent<BoxCollider>().enabled = false;
				}
				else if (this.gameObject.name == "rock7")
				{
					GameObject.Find("rock6").GetComponent<BoxCollider>().enabled = false ;
					
					GameObject.Find("rock8").GetComponent<BoxCollider>().enabled = false;
					GameObject.Find("arrowPoint21").GetComponent<MeshRenderer>().enabled = false;
					
					
				}
				else if (this.gameObject.name == "rock8")
				{

					GameObject.Find("rock7").GetComponent<BoxCollider>().enabled = false ;
					GameObject.Find("rock6").GetComponent<BoxCollider>().enabled = false;
					GameObject.Find("arrowPoint21").GetComponent<MeshRenderer>().enabled = false;
				}
				
			}
}

}
}
