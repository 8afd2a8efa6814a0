/*
 * When the object named "Colliders" enters, leveltruck8 slides linearly to x 141.4 over three
 * seconds.
 */
using UnityEngine;

public class pathcollider3 : MonoBehaviour
{
	void Start ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") {
			print ("hu ja");
			iTween.MoveTo(GameObject.Find("leveltruck8"),iTween.Hash("x",141.4f,"time",3f,"delay",0.5f,"easetype",iTween.EaseType.linear));

		}
	}


		void Update()
		{
	
		}
	}
