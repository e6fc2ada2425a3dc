// One test a job of ../shared/JOBS.md, each through the example's scene and commands.
using System.Linq;
using Xunit;
using static Game;

/// <summary>
/// Each test starts a new game process through Play, so nothing carries over between tests. Most
/// scripts begin with Run, which uses the default Played prefs and skips the first-death help.
/// Shows (o, name) [i] is the i-th "show name" line, in script order, and At (...) [4] is the y
/// rotation.
/// </summary>
public class JobTests
{
	[Fact]
	public void MenuAtStart ()
	{
		// Counters are seeded at 5 and 3 in prefs, yet the prefs line expects 0 for both, so
		// reaching the menu clears them. The first wait lets a frame or so run before anything is
		// read.
		string o = Play ("wait 0.1\nshow puppy\nshow env\nshow mainmenu\nshow totalgemsimage\nshow totalcoinsimage\nshow gameplay\nshow pausebutton\nshow countdown\nprefs\n", "coincounter\t5\nbonecounter\t3\n");
		string puppy = Shows (o, "puppy") [0], env = Shows (o, "env") [0];
		Assert.Contains ("rotation (0.000, 170.000, 0.000)", puppy);
		Assert.Contains ("CharacterController off", puppy);
		Assert.Contains ("EnvironmentRotation off", env);
		// The ground ring starts at the y angle 0, 120 or 240, so the test accepts any of the
		// three instead of one fixed value.
		Assert.Contains (At (env) [4], new float[] { 0, 120, 240 });
		Assert.True (new[] { "mainmenu", "totalgemsimage", "totalcoinsimage" }.All (n => Active (Shows (o, n) [0])));
		Assert.False (Active (Shows (o, "gameplay") [0]) || Active (Shows (o, "pausebutton") [0]));
		Assert.Contains ("text \"\"", Shows (o, "countdown") [0]);
		Assert.Contains ("prefs bonecounter=0 coincounter=0", o);
	}

	[Fact]
	public void TapToRun ()
	{
		// The first snapshot set is taken right after the tap, the second 1.5 s later, when the
		// run is under way, and the last barkaudio one 0.3 s after that.
		string o = Play ("wait 0.1\nsend puppy taptorun\nshow puppy\nshow maincamera\nshow gameplay\nshow mainmenu\nshow petselectionmenu\nshow puppygameplaysound\nshow pausebutton\n"
			+ "wait 1.5\nshow puppy\nshow barkaudio\nshow pausebutton\nshow env\nshow maincamera\nwait 0.3\nshow barkaudio\n");
		string[] puppy = Shows (o, "puppy");
		Assert.Contains ("ad: banner shown", o);
		// Right after the tap the puppy is placed at the run's start: ground height 15.85, z
		// -64.49, facing y 90. Later tests use these numbers as the middle lane and the ground.
		Assert.Contains ("position (99.000, 15.850, -64.490) rotation (0.000, 90.000, 0.000)", puppy [0]);
		Assert.Contains ("puppycontroller off", puppy [0]);
		Assert.Contains ("Animator on", Shows (o, "maincamera") [0]);
		Assert.True (Active (Shows (o, "gameplay") [0]) && Active (Shows (o, "puppygameplaysound") [0]));
		Assert.False (Active (Shows (o, "mainmenu") [0]) || Active (Shows (o, "petselectionmenu") [0]) || Active (Shows (o, "pausebutton") [0]));
		Assert.Contains ("bools play", puppy [1]);
		Assert.Contains ("puppycontroller on", puppy [1]);
		Assert.True (Active (Shows (o, "barkaudio") [0]) && Active (Shows (o, "pausebutton") [1]));
		Assert.Contains ("EnvironmentRotation on", Shows (o, "env") [0]);
		Assert.Contains ("Animator off", Shows (o, "maincamera") [1]);
		Assert.False (Active (Shows (o, "barkaudio") [1]));
	}

	[Fact]
	public void LaneChange ()
	{
		// The swipe keeps y at 300 and moves x from 400 to 200, a 200 px leftward drag. The right
		// arrow after 3 s brings the puppy back.
		string o = Play (Run + "swipe 400 300 200 300\nshow puppy\nwait 0.2\nshow puppy\nwait 0.1\nshow puppy\nwait 3\nshow puppy\nkey RightArrow\nwait 3\nshow puppy\n");
		string[] puppy = Shows (o, "puppy");
		// Two turn sounds: one for the swipe and one for the right arrow.
		Assert.Equal (2, Count (o, "sound turn"));
		// Right after the swipe the puppy is turned to y 70, 20 degrees off the 90 it runs at. It
		// is straight again by 0.2 s and the turnl flag is gone by 0.3 s.
		Assert.Contains ("rotation (0.000, 70.000, 0.000)", puppy [0]);
		Assert.Contains ("turnl", puppy [0]);
		Assert.Contains ("rotation (0.000, 90.000, 0.000)", puppy [1]);
		Assert.DoesNotContain ("turnl", puppy [2]);
		// After the left move z sits about a quarter unit above the start line of -64.49. The
		// right arrow then brings it back into a range that holds -64.49.
		Assert.InRange (At (puppy [3]) [2], -64.27f, -64.18f);
		Assert.InRange (At (puppy [4]) [2], -64.52f, -64.42f);
	}

	[Fact]
	public void JumpAndDuck ()
	{
		// Snapshots are taken at 0, 0.1 and 0.6 s after the jump, right after the duck, 0.75 s
		// later, and 3 s after that.
		string o = Play (Run + "key UpArrow\nshow puppy\nwait 0.1\nshow puppy\nwait 0.5\nshow puppy\nkey DownArrow\nshow puppy\nwait 0.75\nshow puppy\nwait 3\nshow puppy\n");
		string[] puppy = Shows (o, "puppy");
		Assert.Contains ("sound jump", o);
		Assert.Contains ("sound down", o);
		Assert.Contains ("bools jump,play", puppy [0]);
		Assert.Contains ("bools play,running", puppy [1]);
		Assert.True (At (puppy [2]) [1] > 15.865f);
		// The trailing " |" pins the end of the bool list, so running must be off while ducking,
		// not just down and play on.
		Assert.Contains ("bools down,play |", puppy [3]);
		Assert.Contains ("bools play,running", puppy [4]);
		Near (15.85f, At (puppy [5]) [1]);
	}

	[Fact]
	public void Speed ()
	{
		string o = Play (Run + "show env\nkey F\nwait 2\nshow env\nsend puppy clickonbrake\nsend puppy clickonbrake\nwait 2\nshow env\n");
		// Turned takes the short way round, so a wrap past 360 still gives the small step: from
		// 359 to 2 it is (2 - 359 + 540) % 360 - 180 = 3.
		float[] y = Shows (o, "env").Select (s => At (s) [4]).ToArray ();
		// Half a degree a second for each unit of speed: 3 + 0.5, then 3.5 - 1.
		Near (1.75f * 2, Turned (y [0], y [1]), 0.1f);
		Near (1.25f * 2, Turned (y [1], y [2]), 0.1f);
	}

	[Fact]
	public void ScoreAndLevels ()
	{
		string o = Play (Run + "wait 13\nshow scoretext\nshow env\nwait 1\nshow env\nprefs\n", Played + "HighScore\t30\n");
		string score = Shows (o, "scoretext") [0].Split ('"') [1];
		// 12.5 s at 4 points reach level 2 at 50, then 8 points a second: 58 at 13.5 s rather than 54.
		Assert.InRange (int.Parse (score), 56, 59);
		float[] y = Shows (o, "env").Select (s => At (s) [4]).ToArray ();
		// One second later the ring has turned 1.75 degrees, half a degree per unit of a speed of
		// 3.5. The step to level 2 has raised the speed by 0.5 from 3.
		Near (0.5f * 3.5f, Turned (y [0], y [1]), 0.05f);
		Assert.Matches ("HighScore=(6[0-9])", o);
	}

	[Fact]
	public void Coins ()
	{
		string more = string.Concat (Enumerable.Repeat ("enter puppy coin1\n", 100));
		string o = Play (Run + "enter puppy coin1\nshow coin1\nshow coinstext\nshow coinsbar\nwait 2.5\nshow coin1\n" + more + "show coinsreward\nwait 3\nshow coinsreward\nprefs\n");
		string[] coin = Shows (o, "coin1");
		Assert.Equal (101, Count (o, "sound coindrop"));
		Assert.Contains ("BoxCollider off | MeshRenderer off", coin [0]);
		Assert.Contains ("text \"1\"", Shows (o, "coinstext") [0]);
		// One coin fills a hundredth of the bar. The reward shows once the bar is full and is gone
		// 3 s later.
		Assert.Contains ("fill 0.01", Shows (o, "coinsbar") [0]);
		Assert.Contains ("BoxCollider on | MeshRenderer on", coin [1]);
		Assert.True (Active (Shows (o, "coinsreward") [0]));
		Assert.False (Active (Shows (o, "coinsreward") [1]));
		// 101 coins fill the bar past 1, and 102 frames drain it into the counter.
		Assert.Contains ("coincounter=203", o);
	}

	[Fact]
	public void Bones ()
	{
		// The bone's collider and its model go off on pickup and come back within 1.5 s. The
		// counter goes from 0 to 1.
		string o = Play (Run + "enter puppy bone\nshow bone\nshow bonemodel\nshow bonetext\nwait 1.5\nshow bone\nshow bonemodel\nprefs\n");
		Assert.Contains ("BoxCollider off", Shows (o, "bone") [0]);
		Assert.Contains ("MeshRenderer off", Shows (o, "bonemodel") [0]);
		Assert.Contains ("text \"1\"", Shows (o, "bonetext") [0]);
		Assert.Contains ("BoxCollider on", Shows (o, "bone") [1]);
		Assert.Contains ("MeshRenderer on", Shows (o, "bonemodel") [1]);
		Assert.Contains ("bonecounter=1", o);
	}

	[Fact]
	public void Magnet ()
	{
		// Coin1 is shown before the magnet is taken and again 0.5 s after. Coin2 is read only
		// after.
		string o = Play (Run + "show coin1\nenter puppy magnet\nshow magnetmodel\nshow barkaudio\nwait 0.5\nshow coin2\nshow coin1\nshow puppy\nshow magnetbar\nshow magnetanimation\nshow barkaudio\nwait 1\nshow magnetmodel\n");
		Assert.False (Active (Shows (o, "magnetmodel") [0]));
		Assert.True (Active (Shows (o, "barkaudio") [0]));
		float[] coin2 = At (Shows (o, "coin2") [0]), puppy = At (Shows (o, "puppy") [0]);
		Assert.InRange (coin2 [1] - puppy [1], 0f, 0.3f);
		Assert.Equal (At (Shows (o, "coin1") [0]) [1], At (Shows (o, "coin1") [1]) [1]);
		// The bar is at 0.95 after 0.5 s. Together with 0.10 near 9 s in RuleTests, it runs down
		// over the magnet's time. The magnet model is back 1.5 s after pickup.
		Assert.Contains ("active position (0.000, 0.000, 0.000) rotation (0.000, 0.000, 0.000) | Image on fill 0.95", Shows (o, "magnetbar") [0]);
		Assert.True (Active (Shows (o, "magnetanimation") [0]));
		Assert.False (Active (Shows (o, "barkaudio") [1]));
		Assert.True (Active (Shows (o, "magnetmodel") [1]));
	}

	[Fact]
	public void OtherTriggers ()
	{
		// Quad hides on entry and is back 1 s later. Animtrigger turns animchild on while the
		// puppy is inside and off on exit. A left arrow inside bound does nothing; after leaving
		// bound it moves.
		string o = Play (Run + "enter puppy quad\nshow quad\nwait 1\nshow quad\nenter puppy animtrigger\nshow animchild\nexit puppy animtrigger\nshow animchild\n"
			+ "enter puppy bound\nkey LeftArrow\nwait 1\nshow puppy\nexit puppy bound\nkey LeftArrow\nwait 1\nshow puppy\n");
		Assert.False (Active (Shows (o, "quad") [0]));
		Assert.True (Active (Shows (o, "quad") [1]));
		Assert.True (Active (Shows (o, "animchild") [0]));
		Assert.False (Active (Shows (o, "animchild") [1]));
		// Only one turn sound: the left arrow inside bound neither turns nor plays it.
		Assert.Equal (1, Count (o, "sound turn"));
		// Still at about the start z of -64.49 inside bound, then above -64.45 once the second
		// left arrow takes effect.
		Assert.True (At (Shows (o, "puppy") [0]) [2] < -64.48f);
		Assert.True (At (Shows (o, "puppy") [1]) [2] > -64.45f);
	}

	[Fact]
	public void RolaSendsBackWithoutDeath ()
	{
		// The puppy goes left, then starts back right and hits rola halfway. Three seconds later z
		// is still on the left lane's side, above -64.25, with no death panel and no interstitial.
		string o = Play (Run + "key LeftArrow\nwait 3\nkey RightArrow\nwait 0.5\nhit puppy rola\nwait 3\nshow puppy\nshow deathpanel\n");
		Assert.True (At (Shows (o, "puppy") [0]) [2] > -64.25f);
		Assert.False (Active (Shows (o, "deathpanel") [0]));
		Assert.DoesNotContain ("ad: interstitial shown", o);
	}

	[Fact]
	public void Death ()
	{
		string o = Play (Run + "enter puppy coin1\nenter puppy magnet\nshow env\nhit puppy hurdle\nshow env\nshow puppy\nshow puppycollider\nshow coin2\nshow gameplay\nshow puppyfailed\nshow magnetcanvas\nshow deathpanel\n"
			+ "wait 0.5\nshow deathpanel\nshow deathtextgems\nshow scoretext\nwait 2\nshow env\nshow scoretext\nprefs\n", Played + "totalcoins\t10\ntotalgems\t2\n");
		float[] y = Shows (o, "env").Select (s => At (s) [4]).ToArray ();
		// The hit turns the ring back 0.15 degrees at once. The next snapshot, 2.5 s later,
		// matches exactly, so the ring stops after death.
		Near (-0.15f, Turned (y [0], y [1]), 0.001f);
		Assert.Equal (y [1], y [2]);
		string puppy = Shows (o, "puppy") [0];
		Assert.Contains ("bools death,play |", puppy);
		Assert.Contains ("Rigidbody gravity True FreezeAll", puppy);
		Assert.Contains ("MeshRenderer off", Shows (o, "coin2") [0]);
		Assert.False (Active (Shows (o, "puppycollider") [0]) || Active (Shows (o, "gameplay") [0]) || Active (Shows (o, "magnetcanvas") [0]) || Active (Shows (o, "deathpanel") [0]));
		Assert.True (Active (Shows (o, "puppyfailed") [0]));
		Assert.True (Active (Shows (o, "deathpanel") [1]));
		Assert.Contains ("text \"2\"", Shows (o, "deathtextgems") [0]);
		// The banner is hidden before the interstitial shows. Comparing indexes needs both lines
		// present, since a missing one gives -1.
		Assert.True (o.IndexOf ("ad: banner hidden") < o.IndexOf ("ad: interstitial shown"));
		// The score reads the same at 0.5 s and 2.5 s after death, so it stops counting.
		Assert.Equal (Shows (o, "scoretext") [0], Shows (o, "scoretext") [1]);
		Assert.Contains ("firsttime=1", o);
		Assert.Contains ("totalcoins=11", o);
	}

	[Fact]
	public void ReviveWithGem ()
	{
		// The command names cilckonsavemewithgem, sheild and others are written exactly as the
		// game spells them. Two gems let the revive go through and leave 1.
		string o = Play (Run + Die + "send puppy cilckonsavemewithgem\nshow puppy\nshow coin2\nshow sheild\nshow puppycollider\nshow deathpanel\nshow gameplay\nshow env\nwait 4\nshow env\nshow sheild\nshow puppycollider\nprefs\n", Played + "totalgems\t2\n");
		Assert.Contains ("bools life,play |", Shows (o, "puppy") [0]);
		Assert.Contains ("MeshRenderer on", Shows (o, "coin2") [0]);
		Assert.True (Active (Shows (o, "sheild") [0]) && Active (Shows (o, "gameplay") [0]));
		Assert.False (Active (Shows (o, "puppycollider") [0]) || Active (Shows (o, "deathpanel") [0]));
		float[] y = Shows (o, "env").Select (s => At (s) [4]).ToArray ();
		// Six degrees in 4 s is 1.5 degrees a second, half a degree per unit of speed 3. The
		// shield is gone and the collider back by then.
		Near (1.5f * 4, Turned (y [0], y [1]), 0.1f);
		Assert.False (Active (Shows (o, "sheild") [1]));
		Assert.True (Active (Shows (o, "puppycollider") [1]));
		Assert.Contains ("totalgems=1", o);
	}

	[Fact]
	public void ReviveWithVideo ()
	{
		// The video revive does the same as the gem revive, but the gem count stays at 2 and prefs
		// holds life=0.
		string o = Play (Run + Die + "send puppy clickonrewardedvideo\nwait 0.1\nshow deathpanel\nshow sheild\nshow gameplay\nshow puppycollider\nshow coin2\nprefs\n", Played + "totalgems\t2\n");
		Assert.Contains ("ad: rewarded video watched", o);
		Assert.Contains ("MeshRenderer on", Shows (o, "coin2") [0]);
		Assert.False (Active (Shows (o, "deathpanel") [0]) || Active (Shows (o, "puppycollider") [0]));
		Assert.True (Active (Shows (o, "sheild") [0]) && Active (Shows (o, "gameplay") [0]));
		Assert.Contains ("life=0", o);
		Assert.Contains ("totalgems=2", o);
	}

	[Fact]
	public void Resume ()
	{
		// Resume shields the puppy with its collider off; after 2 s the shield is gone and the
		// collider is back.
		string o = Play (Run + "send puppy resume\nshow puppy\nshow sheild\nshow puppycollider\nwait 2\nshow sheild\nshow puppycollider\n");
		Assert.Contains ("bools life,play |", Shows (o, "puppy") [0]);
		Assert.True (Active (Shows (o, "sheild") [0]) && !Active (Shows (o, "puppycollider") [0]));
		Assert.True (!Active (Shows (o, "sheild") [1]) && Active (Shows (o, "puppycollider") [1]));
	}

	[Fact]
	public void Home ()
	{
		// Count checks the whole output of one process, so the totals include every load, death
		// and ad in this script.
		string o = Play (Run + Die + "send puppy home\nwait 0.1\nshow mainmenu\nshow deathpanel\nshow puppy\nsend puppy clickonbacktomainfromsetting\nwait 0.1\nsend puppy taptorun\nwait 2\nshow pausebutton\n");
		Assert.Equal (3, Count (o, "level 0 loaded"));
		Assert.True (Active (Shows (o, "mainmenu") [0]) && !Active (Shows (o, "deathpanel") [0]));
		// Going home puts the puppy back in the menu pose, y 170, as in MenuAtStart.
		Assert.Contains ("rotation (0.000, 170.000, 0.000)", Shows (o, "puppy") [0]);
		Assert.Equal (3, Count (o, "ad: banner hidden"));
		Assert.Equal (2, Count (o, "ad: interstitial shown"));
		Assert.True (Active (Shows (o, "pausebutton") [0]));
	}

	[Fact]
	public void Cameras ()
	{
		// Checked after a lane change and 5 s of running, so the cameras must follow a puppy that
		// has moved.
		string o = Play (Run + "key LeftArrow\nwait 5\nshow puppy\nshow camera\nshow followcam\nshow cameracube\n");
		float[] puppy = At (Shows (o, "puppy") [0]), camera = At (Shows (o, "camera") [0]), follow = At (Shows (o, "followcam") [0]), cube = At (Shows (o, "cameracube") [0]);
		// The main camera keeps an offset of -0.6 in x and +0.48 in z from the puppy, at a fixed
		// height of 17. The follow camera sits 3 behind in z and 1 above, facing y 0, and the cube
		// sits on the puppy.
		Near (puppy [0] - 0.6f, camera [0]);
		Near (17, camera [1]);
		Near (puppy [2] + 0.48f, camera [2]);
		Near (puppy [0], follow [0]);
		Near (puppy [2] - 3, follow [2]);
		Near (puppy [1] + 1, follow [1]);
		Near (0, follow [4]);
		Near (puppy [0], cube [0]);
		Near (puppy [1], cube [1]);
		Near (puppy [2], cube [2]);
	}

	[Fact]
	public void LevelPieces ()
	{
		// No Run here: the pieces are driven straight from the menu. The ants are read one frame
		// in and then every 0.7 s, so each appears one step after the last.
		string o = Play ("wait 0.0167\nshow ant0\nshow ant1\nwait 0.7\nshow ant1\nshow ant2\nwait 0.7\nshow ant2\n"
			+ "enter puppy platformtrigger\nshow envpart2\nenter activator parts\nshow partschild\nexit activator parts\nshow partschild\n"
			+ "enter destroyer hurdle\nenter destroyer coin1\nsend coinrow ChildActivate\nshow rowcoin1\nshow row2\nshow rowcoin2\nshow coin2\n");
		Assert.True (Active (Shows (o, "ant0") [0]) && !Active (Shows (o, "ant1") [0]));
		Assert.True (Active (Shows (o, "ant1") [1]) && !Active (Shows (o, "ant2") [0]));
		Assert.True (Active (Shows (o, "ant2") [1]));
		Assert.True (Active (Shows (o, "envpart2") [0]));
		Assert.True (Active (Shows (o, "partschild") [0]) && !Active (Shows (o, "partschild") [1]));
		Assert.Contains ("destroyed hurdle", o);
		Assert.Contains ("destroyed coin1", o);
		// ChildActivate on the row turns on rowcoin1 but not row2.
		Assert.True (Active (Shows (o, "rowcoin1") [0]) && !Active (Shows (o, "row2") [0]));
		Assert.Single (Shows (o, "coin2"));
	}

	[Fact]
	public void CatPlaysOnTap ()
	{
		Assert.Contains ("state \"A_play 0\"", Shows (Play ("send cat OnMouseDown\nshow cat\n"), "cat") [0]);
	}

	[Fact]
	public void FpsCounter ()
	{
		// The average frame time moves a tenth of the way to each frame's.
		string[] fps = Shows (Play ("wait 0.0167\nshow fps\nwait 2\nshow fps\n"), "fps");
		// A first 16.7 ms frame from an average of 0 moves it a tenth of the way, to 1.67 ms,
		// shown as 1.7 ms and 1000 / 1.67 ≈ 600 fps. After 2 s the average has settled at 16.7 ms
		// and 60 fps.
		Assert.Contains ("text \"1.7 ms (600 fps)\"", fps [0]);
		Assert.Contains ("text \"16.7 ms (60 fps)\"", fps [1]);
	}

	[Fact]
	public void Gizmo ()
	{
		Assert.Contains ("gizmo cube at (230.000, 1.000, 2.000) size (1.000, 1.000, 1.000) RGBA(1, 0, 0, 0.5)", Play ("send marker OnDrawGizmosSelected\n"));
	}

	[Fact]
	public void PetFallsToTheGround ()
	{
		// A frame here is about 1/60 s, as FpsCounter shows, so 85 to 95 "not grounded" lines is
		// roughly 1.5 s of the 3 s in the air before landing at y 1.
		string o = Play ("wait 3\nshow pet\noff ground\nwait 0.5\nshow pet\n");
		Assert.InRange (Count (o, "not grounded"), 85, 95);
		Near (1, At (Shows (o, "pet") [0]) [1]);
		// Off the ground again, it falls from rest: 0.03 in the frame the ground goes, then 0.24.
		Near (0.725f, At (Shows (o, "pet") [1]) [1], 0.02f);
	}

	[Fact]
	public void PlaneAndCar ()
	{
		string o = Play ("wait 1\nshow plane\nwait 2\nshow plane\nstay plane runway\nshow plane\nexit plane runway\nwait 1\nshow plane\nsend plane right_PlaneButton\nwait 1\nshow plane\n");
		string[] plane = Shows (o, "plane");
		// z is about 50 after 1 s and 80 after 3 s, 15 units a second between the two snapshots.
		Near (50, At (plane [0]) [2], 1);
		Near (80, At (plane [1]) [2], 1);
		// Gravity is on while the plane is on the runway and off once it leaves. Within 1 s it has
		// dropped below 49.
		Assert.Contains ("gravity True", plane [2]);
		Assert.Contains ("gravity False", plane [3]);
		Assert.True (At (plane [3]) [1] < 49);
		// The button tips the plane to an x rotation between 1 and 90 and a z rotation between 270
		// and 359.
		Assert.InRange (At (plane [4]) [4], 1, 90);
		Assert.InRange (At (plane [4]) [5], 270, 359);
		// The same tilt moves the plane only when prefs set mode to tilt. RuleTests checks the
		// case without it.
		string tilted = Shows (Play ("tilt 0.5 0 0\nwait 2\nshow plane\n", "mode\ttilt\n"), "plane") [0];
		Assert.InRange (At (tilted) [4], 1, 90);
	}
}
