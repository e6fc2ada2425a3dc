// Stand-in for the game engine's Animator, sound, renderer and editor gizmos. Nothing is drawn or
// heard: sounds and gizmos are log lines. There is no animator controller: the state named n is
// current while bool n is true, or after Play(n).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal SortedDictionary<string, bool> bools = new SortedDictionary<string, bool> ();
		internal string state = "";
		public float speed = 1f;

		public void SetBool (string name, bool value) { bools [name] = value; }
		public void Play (string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (this); }
	}

	public struct AnimatorStateInfo
	{
		Animator animator;
		internal AnimatorStateInfo (Animator animator) { this.animator = animator; }

		public bool IsName (string name)
		{
			bool value;
			return animator.bools.TryGetValue (name, out value) && value || animator.state == name;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale) { Engine.Log ("sound " + clip.name); }
	}

	public class MeshRenderer : Behaviour { }

	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube (Vector3 center, Vector3 size) { Engine.Log ("gizmo cube at " + center + " size " + size + " " + color); }
	}
}
