using UnityEngine;

public class EnvironmentRotation : MonoBehaviour {
	int interval = 2; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		rotate ();
	}

	void rotate()
	{

		// Turns the world about its up axis at half the shared platformBackSpeed, in degrees per
		// second.
		this.transform.Rotate (Vector3.up * Time.deltaTime * 0.5f * puppycontroller.platformBackSpeed);
	}
}
