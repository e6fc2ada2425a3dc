using UnityEngine;

public class enablePlatform : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public GameObject EnvPart2;
	/// <summary>
	/// Activates the next environment piece when the player enters. Nothing here deactivates it.
	/// </summary>
	void OnTriggerEnter(Collider col){
	
		if(col.transform.tag == "Player")
		{
		
			EnvPart2.SetActive(true);
		}
	}

}
