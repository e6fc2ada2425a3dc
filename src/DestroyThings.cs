/*
 * Destroys any object tagged hurdle or coin entering this trigger.
 */
using UnityEngine;

public class DestroyThings : MonoBehaviour {

	void OnTriggerEnter (Collider col)
	{
		if (col.transform.CompareTag ("hurdle") || col.transform.CompareTag ("coin")) {
			Destroy (col.gameObject);
		
		}
	}
}
