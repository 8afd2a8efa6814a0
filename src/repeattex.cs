using UnityEngine;

public class repeattex : MonoBehaviour
{
public float scrollSpeed;
public float offset;
public Renderer rend;
// Start is called before the first frame update
void Start()
{

rend = GetComponent<Renderer>();


}

// Update is called once per frame
void Update()
{
	// Offset grows without bound with Time.time; the texture wraps, so only scrollSpeed sets the
	// motion.
	offset = Time.time * scrollSpeed;
	rend.material.SetTextureOffset("_MainTex", new Vector2(0,offset));

}
}
