using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Plays the game through the start's program: the typed commands go to its standard input, with
// the frames run as fast as they go and Random seeded; answers what it printed.
public static class Game
{
	// The main menu is up after loading and the select screen opens; then the chosen car, bought
	// with the first run's gold, races.
	public const string Select = "wait 2\npress Button_Main_Gamestart\nwait 1\n";
	public const string Race = Select + "press Button_UnlockCar\npress SelctCarToPlay\nwait 1\n";
	// Into lane 1, where the oncoming cars come.
	public const string IntoLane1 = "tilt -1\nwait 0.1\ntilt 0\n";

	public static string Repeat(string commands, int times)
	{
		return string.Concat(System.Linq.Enumerable.Repeat(commands, times));
	}

	public static string Play(string commands, params string[] settings)
	{
		return PlayWith(Path.GetTempFileName(), commands, settings);
	}

	// With the saved data in prefs, which lasts from run to run.
	public static string PlayWith(string prefs, string commands, params string[] settings)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.Environment["UNITY_FAST"] = "1";
		start.Environment["UNITY_SEED"] = "1";
		start.Environment["UNITY_PREFS"] = prefs;
		foreach (string s in settings) start.Environment[s.Split('=')[0]] = s.Split('=')[1];
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(commands);
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	// What each "show" printed, in order.
	public static string[] Shows(string output)
	{
		string[] parts = output.Split("\nscreen ");
		return parts[1..];
	}

	// The number that a shown line "name: N" or "name N" holds.
	public static float Number(string show, string name)
	{
		Match m = Regex.Match(show, Regex.Escape(name) + ":? [+ ]*(-?[0-9.]+)");
		Assert.True(m.Success, name + " is not shown in:\n" + show);
		return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
	}
}
