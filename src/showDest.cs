using UnityEngine;

public class showDest : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{

}

// Update is called once per frame
void Update()
{

}
/// <summary>
/// Grows the destination marker to full scale, then hidetags shrinks it after a 4 s hold.
/// </summary>
public void ShowDest(){
iTween.ScaleTo(GameObject.Find("destPoint"),
 iTween.Hash("x", 1f,
  "y", 1f,
   "z", 1f,
     "time", 1f,
      "delay", .5f,
       "easetype", iTween.EaseType.linear,
        "oncomplete", "hidetags",
         "oncompletetarget", this.gameObject));
}
/// <summary>
/// Runs from the grow tween's completion; scale 0 hides the marker without deactivating it.
/// </summary>
void hidetags(){
iTween.ScaleTo(GameObject.Find("destPoint"),iTween.Hash("x", 0f,
 "y",  0f,"z", 0f,  "time", 1f, "delay",  4f,
  "easetype", iTween.EaseType.linear));
}
}
