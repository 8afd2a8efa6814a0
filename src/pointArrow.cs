using UnityEngine;

public class pointArrow : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{

}

// Update is called once per frame
void Update()
{
	// Restarts a ping-pong tween every frame; the marker bobs to local y 11 over 0.8 s.
	iTween.MoveTo(GameObject.Find("arrowPoint"),
					  iTween.Hash("y", 11f,
					  "time", 0.8f, "islocal", true, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
}
}
