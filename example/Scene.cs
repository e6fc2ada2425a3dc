// The objects that the game's scene would hold, built in code as the engine would load them: the run
// (puppy, world, UI, sounds, cameras) and, away from it, the other scripts' objects. Program
// registers Build as level 0, so a level load builds it again.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Scene
{
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		// A new GameObject adds itself to Engine.objects, so the order of Make calls sets the
		// order in which Find searches and in which scripts get their calls.
		GameObject g = new GameObject (name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.SetActive (active);
		return g;
	}

	/// <summary>A piece of the world that the puppy meets: a box collider under env.</summary>
	static GameObject Piece (string name, GameObject env, float y, float z, string tag, bool active = true)
	{
		GameObject g = Make (name, 0, y, z, env, tag, active);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	static void Coin (string name, GameObject parent, float y, float z, GameObject puppy, bool active = true)
	{
		// Coins are tagged "coin", and each one's coinMagnetEffect is given the puppy as its
		// magnet.
		GameObject coin = Piece (name, parent, y, z, "coin", active);
		coin.AddComponent<MeshRenderer> ();
		coin.AddComponent<coinMagnetEffect> ().magnet = puppy;
	}

	static void SetPrivate (object script, string field, object value)
	{
		// A misspelt field name makes GetField return null, so SetValue then throws
		// NullReferenceException.
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);
	}

	public static void Build ()
	{
		// The UI first, so that Score starts with the menu.
		GameObject mainmenu = Make ("mainmenu"), totalcoinsimage = Make ("totalcoinsimage"), totalgemsimage = Make ("totalgemsimage");
		GameObject petselectionmenu = Make ("petselectionmenu"), helpimage = Make ("helpimage", active: false);
		GameObject deathpanel = Make ("deathpanel", active: false);
		// deathtextgems sits under the inactive deathpanel, so it is inactive in the hierarchy
		// until the panel is activated.
		Text deathtextgems = Make ("deathtextgems", parent: deathpanel).AddComponent<Text> ();
		GameObject pausebutton = Make ("pausebutton"), sheild = Make ("sheild", active: false), magnetcanvas = Make ("magnetcanvas");
		Image magnetbar = Make ("magnetbar", parent: magnetcanvas).AddComponent<Image> ();
		GameObject magnetanimation = Make ("magnetanimation");
		Text countdown = Make ("countdown").AddComponent<Text> ();
		GameObject gameplay = Make ("gameplay");
		Score score = gameplay.AddComponent<Score> ();
		score.scoreTxt = Make ("scoretext", parent: gameplay).AddComponent<Text> ();
		score.coinstext = Make ("coinstext", parent: gameplay).AddComponent<Text> ();
		score.bonetext = Make ("bonetext", parent: gameplay).AddComponent<Text> ();
		score.coinsbar = Make ("coinsbar", parent: gameplay).AddComponent<Image> ();
		score.coinsreward = Make ("coinsreward", parent: gameplay);
		score.speedInc = 0.5f;

		GameObject mainmenusound = Make ("mainmenusound"), barkaudio = Make ("barkaudio", active: false);
		GameObject puppyfailed = Make ("puppyfailed", active: false), puppygameplaysound = Make ("puppygameplaysound", active: false);
		GameObject maincamera = Make ("maincamera", 98, 17, -64.5f);
		// The camera's Animator starts disabled. Show reports it as off.
		maincamera.AddComponent<Animator> ().enabled = false;
		GameObject mainanimcamera = Make ("mainanimcamera", active: false), petselectioncameta = Make ("petselectioncameta");
		GameObject cameracube = Make ("cameracube", 98, 16.5f, -64);

		GameObject puppy = Make ("puppy", 99, 15.85f, -64.5f, tag: "Player");
		puppy.AddComponent<Animator> ();
		puppy.AddComponent<AudioSource> ();
		puppy.AddComponent<CharacterController> ();
		puppy.AddComponent<Rigidbody> ();
		// The puppy gets two colliders. GetComponent<Collider> returns the first one added, which
		// is the CharacterController, so that is what Program's contact commands hand to the other
		// object.
		puppy.AddComponent<BoxCollider> ();
		GameObject puppycollider = Make ("puppycollider", parent: puppy);
		puppycollider.AddComponent<BoxCollider> ();

		// The world turns about an axis through the middle lane, so its start angle moves no piece
		// toward or away from the puppy there.
		GameObject env = Make ("env", 99, 0, -64.5f);
		// The pieces below are children of env, placed at x 0 with y and z relative to env. The
		// puppy shares env's x and z, and most pieces share the puppy's y of 15.85, so each one
		// lies z units along env's z axis from the puppy.
		env.AddComponent<EnvironmentRotation> ();
		Coin ("coin1", env, 19.85f, 0, puppy);
		Coin ("coin2", env, 16.85f, 0, puppy);
		GameObject bone = Piece ("bone", env, 15.85f, 3, "bone");
		bone.AddComponent<coinRotate> ();
		Make ("bonemodel", parent: bone).AddComponent<MeshRenderer> ();
		Make ("magnetmodel", parent: Piece ("magnet", env, 15.85f, 4, "magnet"));
		Piece ("quad", env, 15.85f, 5, "quad");
		// The child starts inactive under the trigger, so it is hidden until a script activates
		// it.
		Make ("animchild", parent: Piece ("animtrigger", env, 15.85f, 6, "anim"), active: false);
		Piece ("bound", env, 15.85f, 7, "bound");
		Piece ("rola", env, 15.85f, 8, "rola");
		Piece ("hurdle", env, 15.85f, 9, "hurdle");
		Make ("partschild", parent: Piece ("parts", env, 15.85f, 10, "parts"), active: false);
		// The platform trigger's enablePlatform is handed envpart2, which starts inactive, 20
		// units along env at the puppy's height.
		Piece ("platformtrigger", env, 15.85f, 11, "Untagged").AddComponent<enablePlatform> ().EnvPart2 = Make ("envpart2", 0, 15.85f, 20, env, active: false);
		GameObject coinrow = Make ("coinrow", 0, 15.85f, 12, env);
		coinrow.AddComponent<activateCoins> ();
		// rowcoin1 is itself inactive under an active row. rowcoin2 is inactive and also sits
		// under row2, which is inactive too, so both start inactive in the hierarchy.
		Coin ("rowcoin1", Make ("row1", parent: coinrow), 0, 0, puppy, false);
		Coin ("rowcoin2", Make ("row2", 0, 0, 1, coinrow, active: false), 0, 0, puppy, false);
		// These two have no parent and sit behind the puppy: z -80 and -82 against its -64.5, and
		// 10 units up.
		GameObject destroyer = Make ("destroyer", 99, 10, -80), activator = Make ("activator", 99, 10, -82);
		destroyer.AddComponent<BoxCollider> ();
		destroyer.AddComponent<DestroyThings> ();
		activator.AddComponent<BoxCollider> ();
		activator.AddComponent<TriggerAcDeActive> ();

		// Build runs from Engine.Load, before any frame calls Start, so every field wired here is
		// already in place when death.Start runs.
		death d = puppy.AddComponent<death> ();
		d.env = env;
		d.deathpanel = deathpanel;
		d.puppycollider = puppycollider;
		d.maincamera = maincamera;
		d.gameplay = gameplay;
		d.mainmenu = mainmenu;
		d.totalcoinsimage = totalcoinsimage;
		d.totalgemsimage = totalgemsimage;
		d.startpositions = new[] { 0, 120, 240, 60 };
		d.sheild = sheild;
		d.pausebutton = pausebutton;
		d.countdown = countdown;
		d.magnetbar = magnetbar;
		d.magnetcanvas = magnetcanvas;
		d.magnetanimation = magnetanimation;
		// AudioClip names are what the AudioSource logs, as "sound coindrop".
		d.coindrop = new AudioClip { name = "coindrop" };
		d.mainmenusound = mainmenusound;
		d.barkaudio = barkaudio;
		d.puppyfailed = puppyfailed;
		d.puppygameplaysound = puppygameplaysound;
		d.deathtextgems = deathtextgems;
		d.petselectionmenu = petselectionmenu;
		d.petselectioncameta = petselectioncameta;
		d.mainanimcamera = mainanimcamera;
		d.helpimage = helpimage;
		puppycontroller pc = puppy.AddComponent<puppycontroller> ();
		// While disabled, the controller gets no Start or Update from Engine.Frame, because Live
		// requires enabled.
		pc.enabled = false;
		pc.puppycollider = puppycollider;
		pc.cameracube = cameracube;
		pc.turn = new AudioClip { name = "turn" };
		pc.jump = new AudioClip { name = "jump" };
		pc.down = new AudioClip { name = "down" };

		Make ("camera", 98, 17, -64).AddComponent<camerascript> ().puppy = puppy;
		SmoothFollow follow = Make ("followcam", 96, 17, -64.5f).AddComponent<SmoothFollow> ();
		// SmoothFollow's settings are private fields, so they are written through reflection.
		SetPrivate (follow, "target", puppy.transform);
		SetPrivate (follow, "distance", 3f);
		SetPrivate (follow, "height", 1f);
		SetPrivate (follow, "heightDamping", 2f);

		// The other scripts' objects, away from the run.
		GameObject ants = Make ("ants", 200, 0, 0);
		// All three ants start inactive under the ants object.
		ants.AddComponent<scriptantiate> ().ants = new[] { Make ("ant0", parent: ants, active: false), Make ("ant1", parent: ants, active: false), Make ("ant2", parent: ants, active: false) };
		GameObject cat = Make ("cat", 210, 0, 0);
		cat.AddComponent<BoxCollider> ();
		cat.AddComponent<catAnims> ().catAnim = cat.AddComponent<Animator> ();
		GameObject fps = Make ("fps", 220, 0, 0);
		fps.AddComponent<abc> ().anc = fps.AddComponent<Text> ();
		Make ("marker", 230, 1, 2).AddComponent<colColor> ();

		// The ground's top is at y 0.5. A one-unit-tall pet that its CharacterController moves
		// downward from y 2 stops with its centre at y 1: 0.5 plus half its height.
		Make ("ground", 300, 0, 0).AddComponent<BoxCollider> ().size = new Vector3 (4, 1, 4);
		GameObject pet = Make ("pet", 300, 2, 0);
		pet.AddComponent<CharacterController> ();
		pet.AddComponent<groundpuppy> ();

		GameObject plane = Make ("plane", 500, 50, 0);
		plane.AddComponent<Rigidbody> ();
		plane.AddComponent<BoxCollider> ();
		// The plane's EngineScript is given the plane itself as playerCar.
		plane.AddComponent<EngineScript> ().playerCar = plane;
		Make ("wall", 500, 50, 100).AddComponent<BoxCollider> ().size = new Vector3 (20, 20, 1);
		// The runway's top is at y 45.5, 4.5 below the plane. The 20-by-20 wall stands 100 units
		// ahead along z.
		Make ("runway", 500, 45, 0).AddComponent<BoxCollider> ().size = new Vector3 (20, 1, 200);
	}
}
