/*
 * Activates the three objects in ants one after another, 0.7 seconds apart, from a coroutine
 * started in Start.
 */
using UnityEngine;
using System.Collections;

public class scriptantiate : MonoBehaviour {

	public GameObject [] ants;
	void Start () {
		
		StartCoroutine("Shoot");

	}

	IEnumerator Shoot() {

			ants[0].SetActive(true);
			yield return new WaitForSeconds (0.7f);
			ants[1].SetActive(true);
			yield return new WaitForSeconds (0.7f);
			ants[2].SetActive(true);
	}
}
