/*
 * Drives the car select screen with scripted runs: each test adds commands to Game.Select, plays
 * them, and reads the show snapshots in the order the script asked for them. Expected gold values
 * chain from a starting balance of 2000.
 */
using Xunit;

public class SelectTests
{
	[Fact]
	public void J3_TheSelectScreenBrowsesTheFiveCarsAndReturns()
	{
		string next = Game.Repeat("press NextCar\n", 5);
		// Five NextCar presses reach the car priced 1000000 instead of wrapping back to the first
		// car. Six PreviouCar presses then give a screen identical to the first. Back plus a
		// one-second wait leaves the select screen.
		string[] shows = Game.Shows(Game.Play(Game.Select + "show\n" + next + "show\n" + Game.Repeat("press PreviouCar\n", 6) + "show\npress Button_SelectCar_Back\nwait 1\nshow\n"));
		Assert.Contains("Price: 1000\n", shows[0]);
		Assert.Contains("Hearts: x1", shows[0]);
		Assert.Contains("SelectGold: 2000", shows[0]);
		Assert.Contains("Star2: xuanche_7\n", shows[0]);
		Assert.Contains("Price: 1000000", shows[1]);
		Assert.Contains("Star5: xuanche_7s", shows[1]);
		Assert.Contains("Level: xuanche_2", shows[1]);
		Assert.Contains("MainTankSize: 0.900", shows[1]);
		Assert.Equal(shows[0], shows[2]);
		Assert.DoesNotContain("[CarSelect]", shows[3]);
		Assert.Contains("button Button_Main_Gamestart", shows[3]);
	}

	[Fact]
	public void J4_GoldUnlocksACarAndTooLittleIsRefused()
	{
		// Unlocking the first car costs 1000 (2000 to 1000), so its unlock button disappears; the
		// next car costs 20000, more than the 1000 left, so the balance stays at 1000.
		string[] shows = Game.Shows(Game.Play(Game.Select + "press Button_UnlockCar\nshow\npress NextCar\npress Button_UnlockCar\nshow\n"));
		Assert.Contains("SelectGold: 1000", shows[0]);
		Assert.DoesNotContain("button Button_UnlockCar", shows[0]);
		Assert.Contains("SelectGold: 1000", shows[1]);
		Assert.Contains("Price: 20000", shows[1]);
	}

	[Fact]
	public void UnlockPrices_EachCarCostsItsPrice()
	{
		string unlockAll = Game.Repeat("press Button_UnlockCar\nshow\npress NextCar\n", 5);
		string[] shows = Game.Shows(Game.Play(Game.Select + Game.Repeat("press Button_SelectCar_Gold\n", 15) + unlockAll));
		// Fifteen gold presses at 100000 each take 2000 to 1502000; each unlock then subtracts
		// that car's price: 1000, 20000, 100000, 300000 and 1000000.
		int[] left = { 1501000, 1481000, 1381000, 1081000, 81000 };
		for (int i = 0; i < 5; i++) Assert.Equal(left[i], Game.Number(shows[i], "SelectGold"));
	}

	[Fact]
	public void J5_BuyLife_OnlyForAnOwnedCarAndUpToFive()
	{
		// Buying a life before the car is unlocked is expected to leave hearts at x1 and gold at
		// 2000.
		string[] shows = Game.Shows(Game.Play(Game.Select + "press buyLife\nshow\npress Button_UnlockCar\npress Button_SelectCar_Gold\n" + Game.Repeat("press buyLife\n", 5) + "show\n"));
		Assert.Contains("Hearts: x1", shows[0]);
		Assert.Contains("SelectGold: 2000", shows[0]);
		Assert.Contains("Hearts: MAX", shows[1]);
		// Unlock (−1000) and one gold press (+100000) give 101000, so the five buyLife presses
		// together cost 4000.
		Assert.Equal(97000, Game.Number(shows[1], "SelectGold"));
	}

	[Fact]
	public void J6_AnAdWatchedToItsEndAndTheGoldButtonGiveGold()
	{
		// An ad that finishes adds 3000 (2000 to 5000); the gold button adds 100000.
		string[] shows = Game.Shows(Game.Play(Game.Select + "press Button_ShowAds_coins\nwait 3\nshow\npress Button_SelectCar_Gold\nshow\n"));
		Assert.Contains("SelectGold: 5000", shows[0]);
		Assert.Contains("SelectGold: 105000", shows[1]);
	}

	[Fact]
	public void Ads_SkippedOrFailedGiveNothing()
	{
		foreach (string result in new[] { "Skipped", "Failed" })
		{
			// The ad result is chosen by a setting passed to Game.Play; neither result may change
			// the 2000 balance.
			string output = Game.Play(Game.Select + "press Button_ShowAds_coins\nwait 3\nshow\n", "UNITY_ADS_RESULT=" + result);
			Assert.Contains("Unity Ads: the ad ended " + result, output);
			Assert.Contains("SelectGold: 2000", output);
		}
	}

	[Fact]
	public void J21_ProgressLastsFromRunToRunUntilCleaned()
	{
		// The temp file keeps saved progress between separate PlayWith runs.
		string prefs = System.IO.Path.GetTempFileName();
		Game.PlayWith(prefs, Game.Select + "press Button_UnlockCar\npress SaveCarChangeLevel 1 500\n");
		string again = Game.PlayWith(prefs, Game.Select + "show\npress LoadCarLevel 1\n");
		Assert.Contains("SelectGold: 1000", again);
		Assert.DoesNotContain("button Button_UnlockCar", again);
		Assert.Contains("LoadCarLevel = 1", again);
		// With CLEAN_DATA=1 the same file gives the starting state again: 2000 gold, a locked car
		// and level 0.
		string cleaned = Game.PlayWith(prefs, Game.Select + "show\npress LoadCarLevel 1\n", "CLEAN_DATA=1");
		Assert.Contains("SelectGold: 2000", cleaned);
		Assert.Contains("button Button_UnlockCar", cleaned);
		Assert.Contains("LoadCarLevel = 0", cleaned);
		// A plain Play run, which is not given the file, also starts at 2000.
		Assert.Contains("SelectGold: 2000", Game.Play(Game.Select + "show\n"));
	}
}
