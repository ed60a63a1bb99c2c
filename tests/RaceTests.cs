/*
 * Plays races through Game.Play and checks the driving: buying a car, speed and steering, lane
 * bounds, fuel, crashes and lives, traffic, scoring, the HUD, the camera, road pieces, sounds, the
 * clock, and where special cars and pick-ups appear. Each test scripts tilt, up, wait and show
 * commands. It then reads values from the printed world lines, such as "player Car1 x ... z ..."
 * and "car ... lane N", and from the HUD lines. FirstSpecials splits output holding several races
 * at each resetCarPos line, so that each race is searched on its own.
 */
using System.Text.RegularExpressions;
using Xunit;

public class RaceTests
{
	[Fact]
	public void J7_ALockedCarIsRefusedAndOnceBoughtRacesWithTheHudTheCameraAndTraffic()
	{
		// Pressing SelctCarToPlay before Button_UnlockCar is refused, and the screen stays on car
		// select with no player. After unlocking, the race starts.
		string output = Game.Play(Game.Select + "press SelctCarToPlay\nwait 1\nshow\npress Button_UnlockCar\npress SelctCarToPlay\nwait 3\nshow\n");
		Assert.Contains("press SelctCarToPlay: the button can't be pressed now", output);
		Assert.Contains("[CarSelect]", Game.Shows(output)[0]);
		Assert.DoesNotContain("player ", Game.Shows(output)[0]);
		string show = Game.Shows(output)[1];
		Assert.Contains("[HUD]", show);
		Assert.DoesNotContain("[CarSelect]", show);
		Assert.Contains("player Car1 x 0.0", show);
		Assert.Contains("camera fov 60.0, 14.4 behind, 6.9 above", show);
		// Within three seconds traffic is listed in both lane 1 and lane 3.
		Assert.Matches("car car\\d+ lane 1", show);
		Assert.Matches("car car\\d+ lane 3", show);
	}

	[Fact]
	public void J8_AcceleratingSpeedsUpAndTiltSteers()
	{
		// Coasting holds Speed at exactly 100. Two seconds of acceleration must reach at least
		// 270, light the flame and widen the field of view. A 0.2 tilt for half a second moves the
		// car past x 0.5. The final wait 30 has no show; it only leaves time for later sounds
		// before the output is searched.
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
		// Forty shows a tenth of a second apart while accelerating; the speed lines need only
		// appear in one of them.
		string output = Game.Play(Game.Race + "up on\n" + Game.Repeat("wait 0.1\nshow\n", 40));
		Assert.Contains("speed lines on", output);
	}

	[Fact]
	public void J8_LaneBounds_TheCarStaysOnTheRoad()
	{
		// Half a second at full tilt either way stops the car at x 8.9 in lane 3 or at x -8.9 in
		// lane 2.
		string[] shows = Game.Shows(Game.Play(Game.Race + "tilt 1\nwait 0.5\ntilt 0\nshow\ntilt -1\nwait 0.5\ntilt 0\nshow\n"));
		Assert.Matches("player Car1 x 8.9 z [0-9.]+ lane 3", shows[0]);
		Assert.Matches("player Car1 x -8.9 z [0-9.]+ lane 2", shows[1]);
	}

	[Fact]
	public void J9_TheTankDrainsAndOilRefillsIt()
	{
		// After 30 seconds the main tank has dropped and the spare is still full at 0.4. By 45
		// seconds the spare has begun to drain while the main tank still holds fuel.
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
		// Both drains are measured over five seconds, so their ratio compares the rates. For
		// example, 0.02 at the centre needs 0.054 to 0.066 at the edge.
		Assert.InRange(edge / center, 2.7f, 3.3f);
		Assert.Contains("EdgeWarning", shows[3]);
		Assert.Equal(0.4f, Game.Number(shows[3], "SpareTank"));
		// Ten seconds later the main tank is empty and the spare has started to drain.
		Assert.Equal(0f, Game.Number(shows[4], "MainTank"));
		Assert.True(Game.Number(shows[4], "SpareTank") < 0.4f);
		Assert.Contains("FuelLow", shows[4]);
	}

	[Fact]
	public void EndOfRun_EmptyTanksOrNoLivesWreckTheCar()
	{
		// Driving at the edge empties both tanks with no carHurt sound. A crash in lane 1 also
		// wrecks the car, but with fuel left in the spare.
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
		Assert.True(Regex.Matches(output, "lane 1 lights flashing").Count > 2);
		Assert.Contains("lane 1 spinning", output);
		Assert.Matches("car car([7-9]|\\d\\d) ", output);
		Assert.DoesNotMatch("ahead -1[1-9]", output);
		Assert.Contains("lane 3 stopped", shows[10]);
	}

	[Fact]
	public void J11_ACrashCostsALifeThenImmunityThenTheNextCrashEndsTheRun()
	{
		string crash = Game.Race.Replace("press SelctCarToPlay", "press buyLife\npress SelctCarToPlay");
		// buyLife gives a second life. The first crash leaves Life1 full, and Life2 is shown as
		// xuanche_20s. Driving back into lane 1 during the five half-second shows adds no carHurt
		// before shows[5], so the car is immune. The wreck only comes by shows[6].
		string output = Game.Play(crash + Game.IntoLane1 + "wait 1.5\nshow\nwait 1.6\n" + Game.IntoLane1 + Game.Repeat("wait 0.5\nshow\n", 5) + "wait 5\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("Life1: xuanche_20\n", shows[0]);
		Assert.Contains("Life2: xuanche_20s", shows[0]);
		Assert.Single(Regex.Matches(output.Substring(0, output.IndexOf(shows[5])), "sound carHurt"));
		// The shows from 1 to 5 are joined so that any of them can show a lane 1 car at x -2.5
		// with a negative ahead, that is, behind the player.
		Assert.Matches("lane 1 [a-z ]*x -2.5 ahead -", string.Join("", shows[1..6]));
		Assert.Contains("GameOverText: Wrecked!", shows[6]);
		// A run whose tanks run dry while the car is still immune: the next race's car crashes again.
		string immune = Game.Play(crash + "tilt 1\nwait 0.3\ntilt 0\nwait 33.2\ntilt -1\nwait 0.45\ntilt 0\nwait 4.5\npress PLayUIToOverUI\nwait 1\npress GameOverToMain\nwait 1\npress SelctCarToPlay\nwait 1\n" + Game.IntoLane1 + "wait 3\nshow\n");
		// carHurt is counted over both races, so the second race's crash must log it again.
		Assert.Equal(2, Regex.Matches(immune, "sound carHurt").Count);
		Assert.Contains("GameOverText: Wrecked!", Game.Shows(immune)[^1]);
	}

	[Fact]
	public void J12_TheLeftSideScoresAndAClosePassPopsUpGold()
	{
		// A slight left tilt keeps the car on the left side. After five seconds all of the 300 to
		// 500 points come from LeftSideScore. Twenty more quarter-second shows must raise both
		// score and distance.
		string output = Game.Play(Game.Race + "tilt -0.05\nwait 0.3\ntilt 0\nwait 5\nshow\n" + Game.Repeat("wait 0.25\nshow\n", 20));
		string[] shows = Game.Shows(output);
		float score = Game.Number(shows[0], "Score");
		Assert.InRange(score, 300, 500);
		Assert.Equal(score, Game.Number(shows[0], "LeftSideScore"));
		Assert.True(Game.Number(shows[20], "Score") > score);
		Assert.True(Game.Number(shows[20], "Distance") > Game.Number(shows[0], "Distance"));
		Assert.Matches("Clock: 0'0'5\\.", shows[0]);
		Assert.Contains("GoldPopup(Clone): +gold", output);
	}

	[Fact]
	public void J13_TheHudShowsFuelDistanceSpeedGaugeAndLives()
	{
		// With touch 1 held for 1.1 seconds, the main tank reads 0.1 to 0.2 and the spare 0.4, and
		// speed passes 100 while the needle value stays under 100.
		string show = Game.Shows(Game.Play(Game.Race + "touch 1\nwait 1.1\nshow\n"))[0];
		Assert.InRange(Game.Number(show, "MainTank"), 0.1f, 0.2f);
		Assert.Equal(0.4f, Game.Number(show, "SpareTank"));
		Assert.True(Game.Number(show, "Distance") > 0);
		Assert.True(Game.Number(show, "Speed") > 100);
		Assert.True(Game.Number(show, "Needle: youxi_needle turned") < 100);
		Assert.Contains("GaugeLeft1: youxi_5\n", show);
		Assert.Contains("Life1: xuanche_20\n", show);
		Assert.Contains("FuelOK: fuel_ok", show);
	}

	[Fact]
	public void J14_TheCameraFollowsWidensAndSwitchesView()
	{
		// Accelerating widens the field of view. Each SwitchCamera press toggles the camera
		// between 14.4 and 7.2 behind.
		string[] shows = Game.Shows(Game.Play(Game.Race + "up on\nwait 1\nshow\npress SwitchCamera\nwait 2\nshow\npress SwitchCamera\nwait 2\nshow\n"));
		Assert.True(Game.Number(shows[0], "camera fov") > 60);
		Assert.Contains("14.4 behind", shows[0]);
		Assert.Contains("7.2 behind", shows[1]);
		Assert.Contains("14.4 behind", shows[2]);
	}

	[Fact]
	public void J15_TheRoadPiecesLeapfrogAndResetOnReturn()
	{
		// Fifty two-second revive cycles at full speed carry the road pieces to z 8000 and 4000.
		// After the run ends and the next race starts, the first piece is back at z 0.
		string output = Game.Play(Game.Race.Replace("press SelctCarToPlay", "press Button_SelectCar_Gold\npress SelctCarToPlay") + "up on\n" + Game.Repeat("wait 2\npress buyrevive\n", 50)
			+ "show\n" + Game.IntoLane1 + Game.Repeat("wait 3\npress PLayUIToOverUI\n", 4) + "press GameOverToMain\nwait 1\npress SelctCarToPlay\nwait 1\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("road GP_MOTO_Scene_1(Clone) z 8000, GP_MOTO_Scene_2(Clone) z 4000", shows[0]);
		Assert.Contains("road GP_MOTO_Scene_1(Clone) z 0, GP_MOTO_Scene_2(Clone) z 4000", shows[^1]);
	}

	[Fact]
	public void J23_TheFlamePlaysItsSpriteSheetWhileAccelerating()
	{
		string[] shows = Game.Shows(Game.Play(Game.Race + "up on\nwait 1\nshow\nwait 0.1\nshow\nup off\nwait 1\nshow\n"));
		// Shows a tenth of a second apart must name different flame frames.
		Assert.NotEqual(Regex.Match(shows[0], "flame on \\(frame \\d\\)").Value, Regex.Match(shows[1], "flame on \\(frame \\d\\)").Value);
		Assert.Contains("flame off", shows[2]);
	}

	[Fact]
	public void J24_TheGamePlaysItsSounds()
	{
		// One run of accelerating, refuelling over 35 seconds and then crashing must log every
		// listed sound at least once.
		string output = Game.Play(Game.Race + "wait 1\nup on\nwait 35\n" + Game.IntoLane1 + "wait 5\n");
		foreach (string sound in new[] { "menu_background (loop)", "carWait (loop)", "carSpeedUp (loop)", "getOil", "systemSpeedup", "horn", "carHurt" })
			Assert.Contains("sound " + sound, output);
	}

	[Fact]
	public void Clock_TheMinuteRollsOverAfter60Seconds()
	{
		// Between 59 and 61 seconds, the middle field goes from 0 to 1 and the last from 59.0 to
		// 1.0.
		string[] shows = Game.Shows(Game.Play(Game.Race + "wait 59\nshow\nwait 2\nshow\n"));
		Assert.Contains("Clock: 0'0'59.0", shows[0]);
		Assert.Contains("Clock: 0'1'1.0", shows[1]);
	}

	// The distance of the first show with a special car, in each race.
	static float[] FirstSpecials(string output)
	{
		string[] races = output.Split("resetCarPos");
		// A race with no special car keeps 0 in its slot.
		float[] found = new float[races.Length];
		for (int i = 0; i < races.Length; i++)
			foreach (string show in Game.Shows(races[i]))
				if (show.Contains("special car")) { found[i] = Game.Number(show, "Distance"); break; }
		return found;
	}

	[Fact]
	public void SpecialCars_ComeAt3000mInEveryRace()
	{
		// Each cycle shows once a second and then revives, so a wreck does not end the drive.
		string drive = Game.Repeat("wait 1\nshow\npress buyrevive\n", 50);
		string output = Game.Play(Game.Select + "press Button_UnlockCar\npress Button_SelectCar_Gold\npress SelctCarToPlay\nup on\n" + drive + Game.IntoLane1
			+ Game.Repeat("wait 3\npress PLayUIToOverUI\n", 4) + "press GameOverToMain\nwait 1\npress SelctCarToPlay\n" + drive);
		float[] first = FirstSpecials(output);
		// The first special car shows up between 3000 and 3300 in both races.
		Assert.InRange(first[0], 3000, 3300);
		Assert.InRange(first[1], 3000, 3300);
	}

	[Fact]
	public void PickUps_OilEvery1200mAndALifeAt5000m()
	{
		string output = Game.Play(Game.Select + "press Button_UnlockCar\npress Button_SelectCar_Gold\npress SelctCarToPlay\nup on\n" + Game.Repeat("wait 1\nshow\npress buyrevive\n", 80));
		System.Collections.Generic.HashSet<string> found = new System.Collections.Generic.HashSet<string>();
		foreach (string show in Game.Shows(output))
		{
			// The player's z plus a pick-up's ahead gives the pick-up's road position, rounded to
			// whole metres. For example, z 1150 with oil 50 ahead gives "oil 1200". The set merges
			// the same pick-up seen in several shows.
			float z = float.Parse(Regex.Match(show, "player Car1 x [-0-9.]+ z ([-0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
			foreach (Match m in Regex.Matches(show, "  (oil|life) x [-0-9.]+ ahead ([-0-9.]+)"))
				found.Add(m.Groups[1].Value + " " + (z + float.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture)).ToString("F0"));
		}
		// An ordinal sort puts "life" before "oil". The oil positions all have four digits, so
		// their text order is also their numeric order.
		Assert.Equal(new[] { "life 5000", "oil 1200", "oil 2400", "oil 3600", "oil 4800", "oil 6000" }, System.Linq.Enumerable.OrderBy(found, f => f, System.StringComparer.Ordinal));
	}
}
