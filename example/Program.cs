// Starts the game as the engine would: builds the scene of level 0, then plays it from commands read
// on standard input, one a line (the README lists them), and saves PlayerPrefs when the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main ()
	{
		// The invariant culture makes float.Parse read a point as the decimal mark, whatever the
		// machine's settings, and makes the floats joined into text in Show print with a point.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The level must be registered before Launch, because Launch builds level 0 by calling
		// levels[0], and the dictionary lookup would throw if the key were missing.
		Engine.levels [0] = Scene.Build;
		Engine.Launch (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine ("cannot do \"" + line + "\": " + e.Message);
			}
		}
		// This line is reached only once standard input ends. The PlayerPrefs set during the whole
		// run are written here in one go.
		PlayerPrefs.Save ();
	}

	static void Run (string[] w)
	{
		if (w.Length == 0)
			return;
		Action input = null;
		switch (w [0]) {
		case "wait":
			// A wait runs its seconds times 60 frames, rounded. For example, "wait 0.5" runs 30
			// frames, and "wait 0.01" rounds 0.6 up to 1 frame.
			for (int i = 0; i < Math.Round (float.Parse (w [1]) * 60); i++)
				Engine.Frame ();
			return;
		case "key":
			// The key counts as pressed only during the frame run at the end of Run, because Frame
			// clears keysDown when it finishes.
			Input.keysDown.Add (Enum.Parse<KeyCode> (w [1]));
			break;
		case "swipe":
			// A swipe takes two frames: the scripts see the Began touch in this frame and the
			// Ended touch in the frame run at the end of Run.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (float.Parse (w [1]), float.Parse (w [2])) } };
			Engine.Frame ();
			Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2 (float.Parse (w [3]), float.Parse (w [4])) } };
			break;
		case "tilt":
			// The tilt runs no frame and stays set until the next tilt command, because Frame
			// never resets acceleration.
			Input.acceleration = new Vector3 (float.Parse (w [1]), float.Parse (w [2]), float.Parse (w [3]));
			return;
		case "send":
			GameObject target = Find (w [1]);
			input = () => target.SendMessage (w [2]);
			break;
		case "enter":
		case "stay":
		case "exit":
			// The word "stay", for example, becomes "OnTrigger" + "S" + "tay", which is
			// OnTriggerStay. Each side receives the other's first Collider.
			input = Contact (Find (w [1]), Find (w [2]), "OnTrigger" + char.ToUpper (w [0] [0]) + w [0].Substring (1), g => g.GetComponent<Collider> ());
			break;
		case "hit":
			input = Contact (Find (w [1]), Find (w [2]), "OnCollisionEnter", g => new Collision { gameObject = g, collider = g.GetComponent<Collider> () });
			break;
		case "off":
			GameObject taken = Find (w [1]);
			input = () => taken.SetActive (false);
			break;
		case "show":
			Console.WriteLine (Show (Find (w [1])));
			return;
		case "prefs":
			Console.WriteLine ("prefs " + string.Join (" ", PlayerPrefs.values.Select (v => v.Key + "=" + v.Value)));
			return;
		default:
			Console.WriteLine ("unknown command: " + string.Join (" ", w));
			return;
		}
		Engine.Frame (input);
	}

	static GameObject Find (string name)
	{
		// The first object with that name, in creation order, is chosen. An unknown name throws
		// ArgumentException, which Main reports without stopping.
		return Engine.objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object named " + name);
	}

	/// <summary>Reports the contact to the scripts of both, as the engine's physics would.</summary>
	static Action Contact (GameObject a, GameObject b, string message, Func<GameObject, object> other)
	{
		// Both sends run inside the frame's input step, which comes after Start and before Update.
		// The scripts of a receive the message before those of b, and DontRequireReceiver keeps an
		// object with no handler from being logged.
		return () => {
			a.SendMessage (message, other (b), SendMessageOptions.DontRequireReceiver);
			b.SendMessage (message, other (a), SendMessageOptions.DontRequireReceiver);
		};
	}

	static string Show (GameObject g)
	{
		string s = g.name + (g.activeInHierarchy ? " active" : " inactive") + " position " + g.transform.position + " rotation " + g.transform.eulerAngles;
		// The Transform is skipped because the position and rotation are already printed. Only
		// Behaviour components get on or off.
		foreach (Component c in g.components.Where (c => !(c is Transform))) {
			s += " | " + c.GetType ().Name;
			if (c is Behaviour b)
				s += b.enabled ? " on" : " off";
			if (c is Text t)
				s += " text \"" + t.text + "\"";
			if (c is Image i)
				s += " fill " + i.fillAmount.ToString ("0.00");
			if (c is Animator a)
				s += " speed " + a.speed + " state \"" + a.state + "\" bools " + string.Join (",", a.bools.Where (p => p.Value).Select (p => p.Key));
			if (c is Rigidbody r)
				s += " gravity " + r.useGravity + " " + r.constraints;
		}
		return s;
	}
}
