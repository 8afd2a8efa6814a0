/*
 * Picks up the first object tagged rock that touches the cutter's trigger while
 * trackGameObjects.moveback is true. It turns off the rock's mesh collider and makes it a child of
 * cutter, placed at an offset of (1, -1, 1). firstrock blocks any further pickup until
 * rockContainer clears it after a drop.
 */
using UnityEngine;

public class makechilds : MonoBehaviour
{
	public bool firstrock;
	public GameObject arrow;
	private Collider rck;
	// Start is called before the first frame update
	void Start()
	{
		print("start");
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "rock" && !firstrock && GameObject.Find("Track").GetComponent<trackGameObjects>().moveback)
		{
			print("make childs");
			firstrock = true;
			bl_HudManager.instance.Huds[1].Hide = true;
			bl_HudManager.instance.Huds[2].Hide = false;
			// The held rock's collider is turned off so it does not collide while the cutter
			// carries it.
			other.gameObject.GetComponent<MeshCollider>().enabled = false;
			other.gameObject.transform.parent = GameObject.Find("cutter").transform;

			other.gameObject.transform.position = new Vector3(GameObject.Find("cutter").transform.position.x + 1, GameObject.Find("cutter").transform.position.y - 1, GameObject.Find("cutter").transform.position.z + 1);
			arrow.SetActive(true);
			GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
			GameObject.Find("Model_Trucks_Flatbed").GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	// Update is called once per frame
	void Update()
	{

	}
}
