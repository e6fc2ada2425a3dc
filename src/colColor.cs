/*
 * Draws a half-transparent red unit cube when this object is selected.
 */
using UnityEngine;

public class colColor : MonoBehaviour {

	void OnDrawGizmosSelected ()
	{
		Gizmos.color = new Color (1, 0, 0, 0.5f);
		Gizmos.DrawCube (transform.position, new Vector3 (1, 1, 1));
	}
}
