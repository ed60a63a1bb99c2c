/*
 * Checks startup through scripted runs: the loading screen, the main menu, the version check
 * against an Android version passed in as a setting, and UI layout for two screen sizes.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void J1_LoadingFillsThenTheMainMenuShowsWithMusicAndAds()
	{
		string output = Game.Play("wait 0.05\nshow\nwait 2\nshow\n");
		string[] shows = Game.Shows(output);
		Assert.Contains("[Loading]", shows[0]);
		// After 0.05 seconds the bar is expected to be partly filled, between 0.1 and 0.5.
		Assert.InRange(Game.Number(shows[0], "LoadingBar"), 0.1f, 0.5f);
		Assert.DoesNotContain("[Loading]", shows[1]);
		Assert.Contains("button Button_Main_Gamestart", shows[1]);
		Assert.Contains("sound menu_background", output);
		Assert.Contains("Android: interstitial ad shown", output);
		Assert.Contains("Android: banner ad of size 80 shown at position 1", output);
	}

	[Fact]
	public void J2_AnOutdatedInstallGetsTheUpdateNoticeWithItsButtons()
	{
		string output = Game.Play("wait 2\nshow\npress downloadApplication\npress SwitchVesion\npress closedThisUI\nshow\n", "ANDROID_VERSION=1.0");
		string[] shows = Game.Shows(output);
		Assert.Contains("Version: (1.1)", shows[0]);
		Assert.Contains("[UpdateNotice]", shows[0]);
		// Splitting on the download link and subtracting one counts its occurrences:
		// downloadApplication and SwitchVesion must each open it once.
		Assert.Equal(2, output.Split("Application.OpenURL http://127.0.0.1/download/game-1.1.apk").Length - 1);
		Assert.DoesNotContain("[UpdateNotice]", shows[1]);
		// CloseVersionUI quits the application instead of only hiding the notice.
		Assert.Contains("Application.Quit", Game.Play("wait 2\npress CloseVersionUI\n", "ANDROID_VERSION=1.0"));
	}

	[Fact]
	public void VersionCheck_AnUpToDateInstallAndADownServerGetNoNotice()
	{
		string upToDate = Game.Shows(Game.Play("wait 2\nshow\n", "ANDROID_VERSION=1.1"))[0];
		Assert.Contains("Version: (1.1)", upToDate);
		Assert.DoesNotContain("[UpdateNotice]", upToDate);
		// With GAMECENTER=off the version request fails; the run should print an error line and
		// still reach the main menu without the notice.
		string down = Game.Play("wait 2\nshow\n", "ANDROID_VERSION=1.0", "GAMECENTER=off");
		Assert.Contains("\nerror\n", down);
		Assert.Contains("[MainMenu]", down);
		Assert.DoesNotContain("[UpdateNotice]", down);
	}

	[Fact]
	public void J22_TheUIFitsTheScreensAspect()
	{
		string wide = Game.Shows(Game.Play("wait 1\nshow\n"))[0];
		Assert.StartsWith("800x480, UI height 800, panel scale 2.78, preview (0.40, 0.33, 0.21, 0.35)", wide);
		// The default 800x480 screen and a 1024x768 screen are expected to give different UI
		// heights, panel scales and preview rectangles.
		string narrow = Game.Shows(Game.Play("wait 1\nshow\n", "UNITY_SCREEN=1024x768"))[0];
		Assert.StartsWith("1024x768, UI height 360, panel scale 2.22, preview (0.37, 0.33, 0.26, 0.35)", narrow);
	}
}
