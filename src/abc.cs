/*
 * Shows frame time and frame rate, smoothing each frame's duration with a 10% moving average.
 */
using UnityEngine;
using UnityEngine.UI;
public class abc : MonoBehaviour {
	float deltaTime;
	public  Text anc ;
	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		anc.text = string.Format ("{0:0.0} ms ({1:0.} fps)", msec, fps);
	}
}
