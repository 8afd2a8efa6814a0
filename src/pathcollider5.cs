/*
 * On entry by the object named "Colliders", ZEBRA2 walks linearly to a fixed point over five
 * seconds, and stopAnim switches it to a look-around idle when the tween completes.
 */
using UnityEngine;

public class pathcollider5 : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") {
			print ("hu ja");
			GameObject.Find("ZEBRA2").GetComponent<Animation>().Play("walk")	;
			iTween.MoveTo(GameObject.Find("ZEBRA2"),iTween.Hash("x",2075.75f,"y",50.63f,"z",1275.32f,"time",5f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","stopAnim","oncompletetarget",gameObject));
			
		}


	}
	private void stopAnim()
	{
		GameObject.Find("ZEBRA2").GetComponent<Animation>().Stop();
		GameObject.Find("ZEBRA2").GetComponent<Animation>().Play("idleLookAround");
	}

	void Update()
	{
	
	}
}
