/*
 * A trigger hit by the object named "Colliders" walks STAG2 along z and stops its animation on
 * arrival.
 */
using UnityEngine;

public class pathcollider2 : MonoBehaviour
{
	void Start ()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") {

			print ("hu ja");
			GameObject.Find("STAG2").GetComponent<Animation>().Play("walk");
			// Only z is given, so STAG2 keeps its x and y; stopAnim runs here after the 0.5 s
			// delay plus 5 s.
			iTween.MoveTo(GameObject.Find("STAG2"),iTween.Hash("z",981.7f,"time",5f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","stopAnim","oncompletetarget",gameObject));

		}

	}
	private void stopAnim()
	{
		GameObject.Find("STAG2").GetComponent<Animation>().Stop();
	}
	void Update ()
	{
	
	}
}
