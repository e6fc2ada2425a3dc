using UnityEngine;

public class coinRotate : MonoBehaviour {
	private Vector3 coinFirstPos;
	void Start () {
		
		coinFirstPos  = transform.localPosition;
	}

	/// <summary>
	/// Counts the bone, hides the collider and the first child's mesh, then restores both at the
	/// start position 1.5 seconds later.
	/// </summary>
	public void BoxColDis()
	{
		PlayerPrefs.SetInt ("bonecounter", PlayerPrefs.GetInt ("bonecounter") + 1);
		GetComponent<BoxCollider> ().enabled = false;
		transform.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		Invoke ("BoxColEn", 1.5f);
	}

	void BoxColEn()
	{
		transform.localPosition = coinFirstPos;
		GetComponent<BoxCollider> ().enabled = true;
		transform.gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;

	}


}
