using System.Text.RegularExpressions;
using Xunit;

public class RaceTests
{
	[Fact]
	public void J7_ARaceStartsWithTheHudTheCameraAndTraffic()
	{
		string show = Game.Shows(Game.Play(Game.Race + "wait 2\nshow\n"))[0];
		Assert.Contains("[HUD]", show);
		Assert.DoesNotContain("[CarSelect]", show);
		Assert.Contains("player Car1 x 0.0", show);
		Assert.Contains("camera fov 60.0, 14.4 behind, 6.9 above", show);
		Assert.Matches("car car\\d+ lane 1", show);
		Assert.Matches("car car\\d+ lane 3", show);
	}

	[Fact]
	public void J8_AcceleratingSpeedsUpAndTiltSteers()
	{
		string output = Game.Play(Game.Race + "wait 2\nshow\nup on\nwait 2\nshow\nup off\ntilt 0.2\nwait 0.5\ntilt 0\nshow\nwait 30\n");
		string[] shows = Game.Shows(output);
		Assert.Equal(100, Game.Number(shows[0], "Speed"));
		Assert.True(Game.Number(shows[1], "Speed") >= 270);
		Assert.Contains("flame on", shows[1]);
		Assert.True(Game.Number(shows[1], "camera fov") > 60);
		Assert.Contains("sound carSpeedUp", output);
		Assert.True(Game.Number(shows[2], "player Car1 x") > 0.5f);
		Assert.Contains("sound systemSpeedup", output);
	}

	[Fact]
	public void J8_ACarCloseBesideGivesASideBoost()
	{
		string output = Game.Play(Game.Race + "up on\n" + Game.Repeat("wait 0.1\nshow\n", 40));
		Assert.Contains("speed lines on", output);
	}

	[Fact]
	public void J8_LaneBounds_TheCarStaysOnTheRoad()
	{
		string[] shows = Game.Shows(Game.Play(Game.Race + "tilt 1\nwait 0.5\ntilt 0\nshow\ntilt -1\nwait 0.5\ntilt 0\nshow\n"));
		Assert.Contains("player Car1 x 8.9 ", shows[0]);
		Assert.Contains("lane 3", shows[0]);
		Assert.Contains("player Car1 x -8.9 ", shows[1]);
		Assert.Contains("lane 2", shows[1]);
	}

	[Fact]
	public void J9_TheTankDrainsAndOilRefillsIt()
	{
		string output = Game.Play(Game.Race + "show\nwait 30\nshow\nwait 15\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.True(Game.Number(shows[1], "MainTank") < Game.Number(shows[0], "MainTank"));
		Assert.Equal(0.4f, Game.Number(shows[1], "SpareTank"));
		Assert.Contains("sound getOil", output);
		Assert.True(Game.Number(shows[2], "SpareTank") < 0.4f);
		Assert.True(Game.Number(shows[2], "MainTank") > 0);
	}

	[Fact]
	public void Fuel_DrainsThreeTimesFasterBeyondTheEdgesThenFromTheSpareTank()
	{
		string[] shows = Game.Shows(Game.Play(Game.Race + "show\nwait 5\nshow\ntilt 1\nwait 0.3\ntilt 0\nshow\nwait 5\nshow\nwait 10\nshow\n"));
		float center = Game.Number(shows[0], "MainTank") - Game.Number(shows[1], "MainTank");
		float edge = Game.Number(shows[2], "MainTank") - Game.Number(shows[3], "MainTank");
		Assert.InRange(edge / center, 2.7f, 3.3f);
		Assert.Contains("EdgeWarning", shows[3]);
		Assert.Equal(0.4f, Game.Number(shows[3], "SpareTank"));
		Assert.Equal(0f, Game.Number(shows[4], "MainTank"));
		Assert.True(Game.Number(shows[4], "SpareTank") < 0.4f);
		Assert.Contains("FuelLow", shows[4]);
	}

	[Fact]
	public void EndOfRun_EmptyTanksOrNoLivesWreckTheCar()
	{
		string empty = Game.Play(Game.Race + "tilt 1\nwait 0.3\ntilt 0\nwait 40\nshow\n");
		Assert.DoesNotContain("sound carHurt", empty);
		string show = Game.Shows(empty)[0];
		Assert.Contains("GameOverText: Wrecked!", show);
		Assert.Equal(0f, Game.Number(show, "SpareTank"));
		string hit = Game.Play(Game.Race + Game.IntoLane1 + "wait 5\nshow\n");
		Assert.Contains("sound carHurt", hit);
		Assert.Contains("GameOverText: Wrecked!", hit);
		Assert.True(Game.Number(Game.Shows(hit)[0], "SpareTank") > 0);
	}

	[Fact]
	public void J10_TrafficComesHonksFlashesSpinsAndIsRemoved()
	{
		string output = Game.Play(Game.Race + Game.IntoLane1 + Game.Repeat("wait 0.2\nshow\n", 10) + "wait 30\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("sound horn", output);
		Assert.Contains("lane 1 lights flashing", output);
		Assert.Contains("lane 1 spinning", output);
		Assert.Matches("car car([7-9]|\\d\\d) ", output);
		Assert.DoesNotMatch("ahead -1[1-9]", output);
		Assert.Contains("lane 3 stopped", shows[10]);
	}

	[Fact]
	public void J11_ACrashCostsALifeThenImmunityThenTheNextCrashEndsTheRun()
	{
		string crash = Game.Race.Replace("press SelctCarToPlay", "press Button_UnlockCar\npress buyLife\npress SelctCarToPlay");
		string output = Game.Play(crash + Game.IntoLane1 + "wait 1.5\nshow\nwait 1.6\n" + Game.IntoLane1 + Game.Repeat("wait 0.5\nshow\n", 5) + "wait 5\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("Life1: xuanche_20\n", shows[0]);
		Assert.Contains("Life2: xuanche_20s", shows[0]);
		Assert.Single(Regex.Matches(output.Substring(0, output.IndexOf(shows[5])), "sound carHurt"));
		Assert.Matches("lane 1 [a-z ]*x -2.5 ahead -", string.Join("", shows[1..6]));
		Assert.Contains("GameOverText: Wrecked!", shows[6]);
	}
}
