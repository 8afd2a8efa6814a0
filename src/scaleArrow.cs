using UnityEngine;

public class scaleArrow : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{

// Pulses x and y scale to 0.025 with an elastic ping-pong loop; z is left unchanged.
iTween.ScaleTo(this.gameObject,
					iTween.Hash("x", 0.025f,
					"y", 0.025f,
					"time", 0.5f, "easetype", iTween.EaseType.easeOutElastic,
					"loopType", iTween.LoopType.pingPong));
 
}

// Update is called once per frame
void Update()
{

}
}
