// Plays the example in a process of its own, with its own PlayerPrefs file, as a player would, and
// reads what it prints.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game
{
	/// <summary>After the first death: a tap starts the run, which is under way 1.5 s later.</summary>
	public const string Played = "firsttime\t1\n";
	public const string Run = "send puppy taptorun\nwait 2\n";
	public const string Die = "hit puppy hurdle\nwait 1\n";

	public static string Play (string commands, string prefs = Played)
	{
		string file = Path.GetTempFileName ();
		File.WriteAllText (file, prefs);
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + Path.Combine (AppContext.BaseDirectory, "Example.dll") + "\"") {
			RedirectStandardInput = true, RedirectStandardOutput = true
		};
		start.Environment ["PLAYERPREFS"] = file;
		using (Process p = Process.Start (start)) {
			p.StandardInput.Write (commands);
			p.StandardInput.Close ();
			string output = p.StandardOutput.ReadToEnd ();
			p.WaitForExit ();
			File.Delete (file);
			return output;
		}
	}

	/// <summary>The lines that "show name" printed, in order.</summary>
	public static string[] Shows (string output, string name)
	{
		return output.Split ('\n').Where (l => l.StartsWith (name + " active") || l.StartsWith (name + " inactive")).ToArray ();
	}

	public static bool Active (string show) { return show.Split (' ') [1] == "active"; }

	/// <summary>Position x, y, z, then rotation x, y, z.</summary>
	public static float[] At (string show)
	{
		return Regex.Matches (show.Substring (0, show.IndexOf (')', show.IndexOf ("rotation")) + 1), @"-?\d+\.\d+")
			.Select (m => float.Parse (m.Value, CultureInfo.InvariantCulture)).ToArray ();
	}

	/// <summary>Degrees turned from a to b, the short way round.</summary>
	public static float Turned (float a, float b) { return (b - a + 540) % 360 - 180; }

	public static int Count (string output, string line) { return output.Split ('\n').Count (l => l == line); }

	public static void Near (float expected, float actual, float within = 0.01f)
	{
		Assert.InRange (actual, expected - within, expected + within);
	}
}
