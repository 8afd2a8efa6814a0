using UnityEngine;

public class rotateStop : MonoBehaviour {

    void Start()
    {
        // Looping iTween rotation by y 1080 (three turns) at constant linear speed keeps the sign
        // spinning without stopping.
        iTween.RotateAdd(GameObject.Find("Stop 3D"), iTween.Hash("y", 1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear)); 
    }

    void Update()
    {

    }
}
