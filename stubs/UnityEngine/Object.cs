// Stand-in for the game engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members that the scripts and the example call. Scripts receive their
// messages (Start, Update, OnTriggerEnter, ...) by name, as in the engine; Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>True while the object is set and not destroyed.</summary>
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.destroying.Add (obj); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		/// <summary>Calls the named method, private ones too, on every script of an active object.</summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Log ("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool CompareTag (string tag) { return gameObject.tag == tag; }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Engine.Log (message.ToString ()); }

		/// <summary>Calls the named method after the given seconds of game time.</summary>
		public void Invoke (string methodName, float time) { Engine.Run (this, Later (methodName, time)); }

		public void StartCoroutine (string methodName)
		{
			Engine.Run (this, (IEnumerator) Method (methodName).Invoke (this, null));
		}

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		MethodInfo Method (string methodName)
		{
			return GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>Calls a method by name with no argument, or with value where it takes one.</summary>
		internal bool Call (string methodName, object value = null)
		{
			MethodInfo method = Method (methodName);
			if (method == null)
				return false;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Engine.Log ("error in " + GetType ().Name + "." + methodName + ": " + e.InnerException);
			}
			return true;
		}
	}
}
