using UnityEngine;

public class activateCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Activates grandchildren only. Direct children and deeper levels keep their state.
	/// </summary>
	public void ChildActivate()
	{
		foreach (Transform child in this.transform) {
			
			foreach (Transform child2 in child) {
				
				child2.gameObject.SetActive (true);
			}
			
		}
	}
}
