using UnityEngine;

public class TriggerAcDeActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows the first child of a "parts" object while it is inside and hides it on exit. Such
	/// objects need at least one child.
	/// </summary>
	void OnTriggerEnter(Collider col){
	
	
		if (col.transform.CompareTag ("parts")) {
			col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	
	}
	void OnTriggerExit(Collider col){
	
		if (col.transform.CompareTag ("parts")) {
			
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	
	}
}
