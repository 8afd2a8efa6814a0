/*
 * A trigger entered by the object named "Colliders" starts a scripted scene. The AniamalPrecaution
 * message drops to y 0, and FOX2 and BEAR2 walk to fixed points. Each tween's oncomplete calls
 * back into this component: the message then rises away and the fox idles. The bear goes through
 * rear, roar and drop-back clips, then takes a short final walk into idle.
 */
using UnityEngine;
using System.Collections;

public class pathcollider4 : MonoBehaviour  
{
	void Start ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") {
			
			print("su ja");
			GameObject.Find("FOX2").GetComponent<Animation>().Play("walk")	;
			GameObject.Find("BEAR2").GetComponent<Animation>().Play("walk")	;
			// Its oncomplete, hideMessage, moves the message back up after this two-second drop.
			iTween.MoveTo(GameObject.Find("AniamalPrecaution"),iTween.Hash("y",0f,"time",2f,"delay",0.1f,"easetype",iTween.EaseType.linear,"oncomplete","hideMessage","oncompletetarget",gameObject));
			iTween.MoveTo(GameObject.Find("FOX2"),iTween.Hash("x",1808.89f,"y",171.29f,"z",1210.13f,"time",10f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","stopAnim","oncompletetarget",gameObject));
			// Both animals start together and take ten seconds, but the bear's completion leads
			// into secAnim instead of a plain stop.
			iTween.MoveTo(GameObject.Find("BEAR2"),iTween.Hash("x",1837.49f,"y",155.61f,"z",1231.83f,"time",10f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","secAnim","oncompletetarget",gameObject));
		}
		

	}
	
	private 	void hideMessage()
	{
		iTween.MoveTo(GameObject.Find("AniamalPrecaution"),iTween.Hash("y",15f,"time",5f,"delay",0.5f,"easetype",iTween.EaseType.linear));

	}
	private 	void secAnim()
	{
		GameObject.Find("BEAR2").GetComponent<Animation>().Stop();
		GameObject.Find("BEAR2").GetComponent<Animation>().Play("4LegsTo2Legs");
		StartCoroutine(startRoar());
			   
	}

	/// <summary>
	/// Timing is 2 s rearing up, 2 s roaring and 1 s back to four legs, then the walk tween; the
	/// waits run in scaled game time.
	/// </summary>
	IEnumerator startRoar() 
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("BEAR2").GetComponent<Animation>().Stop();
		GameObject.Find("BEAR2").GetComponent<Animation>().Play("2LegsRoar");
		yield return new WaitForSeconds(2);
		GameObject.Find("BEAR2").GetComponent<Animation>().Stop();
		GameObject.Find("BEAR2").GetComponent<Animation>().Play("2LegsTo4Legs");
		yield return new WaitForSeconds(1);
		GameObject.Find("BEAR2").GetComponent<Animation>().Stop();
		GameObject.Find("BEAR2").GetComponent<Animation>().Play("walk");
		iTween.MoveTo(GameObject.Find("BEAR2"),iTween.Hash("x",1840.01f,"y",155.61f,"z",1228.74f,"time",3f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","stopbearAnim","oncompletetarget",gameObject));
	}
		
	private 	void stopbearAnim()
	{
		GameObject.Find("BEAR2").GetComponent<Animation>().Stop();
		GameObject.Find("BEAR2").GetComponent<Animation>().Play("idle4Legs")	;
	}
	
	private 	void stopAnim()
	{
		GameObject.Find("FOX2").GetComponent<Animation>().Stop();
		GameObject.Find("FOX2").GetComponent<Animation>().Play("idle1")	;
	}

	void Update ()
	{
	
	}
}
