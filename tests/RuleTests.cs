// The rules and branches that the jobs rest on, related cases together.
using System.Linq;
using Xunit;
using static Game;

public class RuleTests
{
	[Fact]
	public void LanesStopAtTheOuterOnesAndTakeOnlyWideSwipes ()
	{
		// Three right presses from the middle still leave one lane to come back from: one left
		// arrow lands at -64.5, the middle lane. So moves past the outer lane are dropped, not
		// stored up.
		string o = Play (Run + "key RightArrow\nkey RightArrow\nkey RightArrow\nkey LeftArrow\nwait 4\nshow puppy\n");
		Near (-64.5f, At (Shows (o, "puppy") [0]) [2], 0.02f);
		// A 70 px drag makes no turn. A drag whose larger move is from y 300 to 100 counts as a
		// duck, not a lane change, and the puppy stays in the middle.
		o = Play (Run + "swipe 300 300 230 300\nswipe 300 300 200 100\nwait 1\nshow puppy\n");
		Assert.DoesNotContain ("sound turn", o);
		Assert.Contains ("sound down", o);
		Near (-64.5f, At (Shows (o, "puppy") [0]) [2]);
	}

	[Fact]
	public void JumpDuringJumpIsIgnoredAndDuckCancelsJump ()
	{
		// All three runs read the height 0.5 s after the jump. A second press matches a single
		// jump within 0.003, while a duck right after lands at least 0.01 lower.
		float single = At (Shows (Play (Run + "key UpArrow\nwait 0.0167\nwait 0.5\nshow puppy\n"), "puppy") [0]) [1];
		float twice = At (Shows (Play (Run + "key UpArrow\nkey UpArrow\nwait 0.5\nshow puppy\n"), "puppy") [0]) [1];
		float ducked = At (Shows (Play (Run + "key UpArrow\nkey DownArrow\nwait 0.5\nshow puppy\n"), "puppy") [0]) [1];
		Near (single, twice, 0.003f);
		Assert.True (ducked < single - 0.01f);
	}

	[Fact]
	public void TapBeforeFirstDeathShowsHelp ()
	{
		// Empty prefs mean no first death yet. The tap shows the help over the menu, with no pause
		// button and no banner. Helpimagefunction dismisses it and the run starts.
		string o = Play ("send puppy taptorun\nshow helpimage\nwait 2\nshow pausebutton\nshow mainmenu\nsend puppy helpimagefunction\nwait 2\nshow helpimage\nshow pausebutton\n", "");
		Assert.True (Active (Shows (o, "helpimage") [0]) && Active (Shows (o, "mainmenu") [0]));
		Assert.False (Active (Shows (o, "pausebutton") [0]));
		Assert.DoesNotContain ("ad: banner shown", o);
		Assert.False (Active (Shows (o, "helpimage") [1]));
		Assert.True (Active (Shows (o, "pausebutton") [1]));
	}

	[Fact]
	public void GemReviveWithoutGemRevivesNothing ()
	{
		// Played prefs hold no gems. The panel stays and no shield or life comes, no totalgems is
		// written, and the last ad line is the banner shown again.
		string o = Play (Run + Die + "send puppy cilckonsavemewithgem\nwait 1\nshow deathpanel\nshow sheild\nshow puppy\nprefs\n");
		Assert.True (Active (Shows (o, "deathpanel") [0]));
		Assert.False (Active (Shows (o, "sheild") [0]));
		Assert.DoesNotContain ("life", Shows (o, "puppy") [0]);
		Assert.DoesNotContain ("totalgems", o);
		Assert.EndsWith ("ad: banner shown", o.Split ('\n').Where (l => l.StartsWith ("ad:")).Last ());
	}

	[Fact]
	public void MagnetEndsWithOneSecondLeft ()
	{
		// The canvas is still up at 8.9 s and gone at 9.1 s, with the bar near a tenth: the magnet
		// ends with about a second left on it.
		string o = Play (Run + "enter puppy magnet\nwait 8.9\nshow magnetcanvas\nwait 0.2\nshow magnetcanvas\nshow magnetbar\nshow magnetanimation\n");
		Assert.True (Active (Shows (o, "magnetcanvas") [0]));
		Assert.False (Active (Shows (o, "magnetcanvas") [1]) || Active (Shows (o, "magnetanimation") [0]));
		Assert.Contains ("fill 0.10", Shows (o, "magnetbar") [0]);
	}

	[Fact]
	public void DestroyThingsLeavesOthers ()
	{
		// Only the listed kinds are destroyed. Rola and the activator stay and still print one
		// line each.
		string o = Play ("enter destroyer rola\nenter destroyer activator\nshow rola\nshow activator\n");
		Assert.DoesNotContain ("destroyed", o);
		Assert.Single (Shows (o, "rola"));
		Assert.Single (Shows (o, "activator"));
	}

	[Fact]
	public void TiltSteersOnlyInTiltMode ()
	{
		// The default Played prefs hold no mode, so tilt leaves the plane level.
		Assert.Contains ("rotation (0.000, 0.000, 0.000)", Shows (Play ("tilt 0.5 0 0\nwait 2\nshow plane\n"), "plane") [0]);
	}
}
