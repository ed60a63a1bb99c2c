/*
 * Plays whole games through Game.Play and checks the screens around a race: pause, the escape quit
 * dialog, the results, revives and the ad, rate and share buttons. Each test sends a script of
 * press, wait, tilt and show commands. It then reads the output, where Game.Shows gives the i-th
 * show command as shows[i]. Numbers are compared across shows with Game.Number, and logged lines
 * are searched for.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void J16_PauseStopsTimeAndResumes()
	{
		string output = Game.Play(Game.Race + "press GamePause\nwait 1\nshow\nwait 2\nshow\npress GamePause\nwait 2\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("PauseText: Paused", shows[0]);
		Assert.Contains("(paused)", shows[0]);
		// Distance is the same in two shows two seconds apart while paused, so time has stopped.
		Assert.Equal(Game.Number(shows[0], "Distance"), Game.Number(shows[1], "Distance"));
		// Splitting on a phrase gives one more part than it has matches, so Length - 1 counts the
		// interstitial lines: exactly two in this run.
		Assert.Equal(2, output.Split("Android: interstitial ad shown").Length - 1);
		Assert.DoesNotContain("Paused", shows[2]);
		Assert.True(Game.Number(shows[2], "Distance") > Game.Number(shows[1], "Distance"));
	}

	[Fact]
	public void J17_EscapeCountsDownBeforeQuitWorks()
	{
		string output = Game.Play("wait 2\nesc\nwait 0.5\nshow\npress quit\npress OpenUrl_OAO\npress canclequit\nwait 1\nshow\nesc\nwait 3\nshow\npress quit\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("[Quit]", shows[0]);
		// Half a second after escape the quit dialog is up with its countdown and a grey icon, and
		// pressing quit is refused.
		Assert.Contains("Countdown: 2", shows[0]);
		Assert.Contains("QuitIcon: quit grey", shows[0]);
		Assert.Contains("[OtherAppTip]", shows[0]);
		Assert.Contains("press quit: the button can't be pressed now", output);
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.oao", output);
		Assert.DoesNotContain("[Quit]", shows[1]);
		Assert.Contains("QuitIcon: quit\n", shows[2]);
		Assert.EndsWith("Application.Quit\n", output);
		// The last show, after the working quit, prints nothing, since the output must end at
		// Application.Quit; only three shows remain.
		Assert.Equal(3, shows.Length);
	}

	[Fact]
	public void J18_GameOverShowsTheResultsSharesCreditsTheGoldAndReturnsToSelect()
	{
		string output = Game.Play(Game.Race + Game.IntoLane1 + "wait 3\nshow\npress LoadMoney\npress PLayUIToOverUI\nwait 1\nshow\nwait 3\nshow\npress LoadMoney\npress btn_turnLink\npress GameOverToMain\nwait 1\nshow\npress SelctCarToPlay\nwait 1\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("GameOverText: Wrecked!", shows[0]);
		Assert.Contains("[Results]", shows[1]);
		Assert.True(Game.Number(shows[1], "RunScore") < Game.Number(shows[2], "RunScore"));
		Assert.Equal(Game.Number(shows[2], "RunScore"), Game.Number(shows[2], "Best"));
		Assert.Contains("Rank: 19", shows[2]);
		// Gold is credited once: the balance logged by LoadMoney and the select screen both read
		// 1000 plus the GoldWon shown in the results.
		Assert.Contains("LoadMoney = " + (1000 + Game.Number(shows[2], "GoldWon")), output);
		Assert.Contains("button btn_turnLink", shows[2]);
		Assert.Contains("Android: share sheet opened", output);
		Assert.Contains("[CarSelect]", shows[3]);
		Assert.Contains("SelectGold: " + (1000 + Game.Number(shows[2], "GoldWon")), shows[3]);
		Assert.Contains("Distance: 0", shows[4]);
		Assert.DoesNotContain("Wrecked!", shows[4]);
		Assert.Equal(6, System.Text.RegularExpressions.Regex.Matches(shows[4], "  car car").Count);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(shows[4], "Area x").Count);
	}

	[Fact]
	public void RankTable_GoldWonIsWhatIsCreditedRankedOrNot()
	{
		string end = "press LoadMoney\n" + Game.IntoLane1 + Game.Repeat("wait 3\npress PLayUIToOverUI\n", 3) + "wait 4\nshow\npress LoadMoney\n";
		string unranked = Game.Play(Game.Race + end);
		string ranked = Game.Play(Game.Race.Replace("press SelctCarToPlay", "press Button_SelectCar_Gold\npress SelctCarToPlay") + "up on\n" + Game.Repeat("wait 2\npress buyrevive\n", 60) + end);
		foreach (string output in new[] { unranked, ranked })
		{
			string[] money = System.Text.RegularExpressions.Regex.Split(output, "LoadMoney = ");
			// The last two parts of the split start with the balances logged before and after the
			// run ends. [^2] and [^1] read those balances, and their difference must equal the
			// shown GoldWon.
			float before = float.Parse(money[^2].Split('\n')[0]), after = float.Parse(money[^1].Split('\n')[0]);
			Assert.Equal(Game.Number(Game.Shows(output)[0], "GoldWon"), after - before);
		}
		string rankedResults = Game.Shows(ranked)[^1];
		Assert.Contains("Rank: 19", Game.Shows(unranked)[0]);
		// Sixty two-second revive cycles make a long run, which must score 37805 to 48805 and rank
		// 18, while the short run ranks 19.
		Assert.InRange(Game.Number(rankedResults, "RunScore"), 37805, 48805);
		Assert.Contains("Rank: 18", rankedResults);
	}

	[Fact]
	public void J19_ReviveForGoldOrAnAdRefusedWithoutGold()
	{
		string broke = Game.Play(Game.Race + Game.IntoLane1 + "wait 3\npress buyrevive\nwait 0.5\nshow\n");
		Assert.Contains("NoMoneyTip: Not enough gold", broke);
		Assert.Contains("GameOverText: Wrecked!", broke);
		string output = Game.Play(Game.Race.Replace("press SelctCarToPlay", "press Button_SelectCar_Gold\npress SelctCarToPlay") + Game.IntoLane1
			+ "wait 3\npress buyrevive\nwait 2\nshow\npress LoadMoney\n" + Game.IntoLane1 + Game.Repeat("wait 2\npress Button_showAds_repair\n", 6) + "wait 3\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("LoadMoney = 96000", output);
		Assert.Contains("Unity Ads: the ad ended Finished", output);
		// No show may be wrecked, and Life1 stays xuanche_20, after both the gold revive and the
		// ad repair.
		foreach (string show in shows)
		{
			Assert.DoesNotContain("Wrecked!", show);
			Assert.Contains("Life1: xuanche_20\n", show);
		}
		Assert.True(Game.Number(shows[1], "Distance") > Game.Number(shows[0], "Distance"));
	}

	[Fact]
	public void J20_RateShareInterstitialAndAdsWithNoReward()
	{
		string output = Game.Play(Game.Select + "press AdsShowForSpeedup\nwait 3\npress AdsShowForAddFogLight\nwait 3\npress AdsShowForAddSheild\nwait 3\npress AdsShowForAddrevive\nwait 3\nshow\npress Button_SelectCar_Back\nwait 1\npress RateEvent\npress Share\npress Button_Main_Gamestart\nwait 1\npress Button_UnlockCar\npress SelctCarToPlay\npress GamePause\nwait 1\npress AdmobScreen\n");
		Assert.Equal(4, output.Split("Unity Ads: the ad ended Finished").Length - 1);
		Assert.Contains("SelectGold: 2000", output);
		Assert.Contains("Android: store page opened to rate the game", output);
		Assert.Contains("Android: share sheet opened", output);
		// The run must end with the pause line followed by an interstitial, after AdmobScreen, the
		// last command, is pressed during the pause.
		Assert.EndsWith("pause\nAndroid: interstitial ad shown\n", output);
	}
}
