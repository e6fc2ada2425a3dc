/*
 * Spins a coin pickup and pulls it toward the magnet while the shared magnetActive flag is set.
 * BoxColDis credits the coin, adds 0.01 to the score bar and hides the coin. BoxColEn restores it
 * at its starting local position 2.5 seconds later.
 */
using UnityEngine;

public class coinMagnetEffect : MonoBehaviour {
	Vector3 velocity = Vector3.zero;
	float smoothTime=0.18f;
	public GameObject magnet;
	public static bool magnetActive ;
	private Vector3 coinFirstPos;
	public static coinMagnetEffect magnetinstance;
	void Start () {
		magnetinstance = GetComponent<coinMagnetEffect> ();
		coinFirstPos  = transform.localPosition;
	}

	public void BoxColDis()
	{
		Score.fillamount += 0.01f;
		PlayerPrefs.SetInt ("coincounter", PlayerPrefs.GetInt ("coincounter") + 1);
		GetComponent<BoxCollider> ().enabled = false;
		transform.gameObject.GetComponent<MeshRenderer> ().enabled = false;
		Invoke ("BoxColEn", 2.5f);
	}

	void BoxColEn()
	{
		transform.localPosition = coinFirstPos;
		GetComponent<BoxCollider> ().enabled = true;
		transform.gameObject.GetComponent<MeshRenderer> ().enabled = true;

	}

	void Update () {
		transform.Rotate (0, 3, 0);
		if (magnetActive) {
			float dis = Vector3.Distance (transform.position, magnet.transform.position);
			// Only coins between 0.2 and 2 units away move, each frame covering 15% of the
			// remaining gap.
			if (dis < 2 && dis > 0.2f) {
				transform.position = Vector3.Lerp (transform.position, magnet.transform.position, 0.15f);
			}
		}
	
	}
}
