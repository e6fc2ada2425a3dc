/*
 * A single static flag, escape, that any script can read or set without an instance.
 */
using UnityEngine;

public class gamemanager : MonoBehaviour {
	public static bool escape;
}
