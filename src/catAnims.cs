using UnityEngine;

public class catAnims : MonoBehaviour {

	public Animator catAnim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires only if this object has a collider to receive the click.
	/// </summary>
	void OnMouseDown()
	{
	catAnim.Play ("A_play 0");
	}
}
