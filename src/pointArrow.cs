using UnityEngine;

public class pointArrow : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{
	// Starts the ping-pong tween once; the marker bobs to local y 11 and back, 0.8 s each way.
	iTween.MoveTo(GameObject.Find("arrowPoint"),
					  iTween.Hash("y", 11f,
					  "time", 0.8f, "islocal", true, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
}

// Update is called once per frame
void Update()
{

}
}
