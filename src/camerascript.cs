using UnityEngine;

public class camerascript : MonoBehaviour {

	public GameObject puppy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Follows the puppy on x and z at a fixed offset, keeping the camera's own height.
		transform.position = new Vector3(puppy.transform.position.x-0.6f, transform.position.y, puppy.transform.position.z+0.48f);
	}
}
