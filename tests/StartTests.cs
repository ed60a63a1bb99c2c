using Xunit;

public class StartTests
{
	[Fact]
	public void J1_LoadingFillsThenTheMainMenuShowsWithMusicAndAds()
	{
		string[] shows = Game.Shows(Game.Play("wait 0.05\nshow\nwait 2\nshow\n"));
		Assert.Contains("[Loading]", shows[0]);
		Assert.InRange(Game.Number(shows[0], "LoadingBar"), 0.1f, 0.5f);
		Assert.DoesNotContain("[Loading]", shows[1]);
		Assert.Contains("button Button_Main_Gamestart", shows[1]);
		string log = Game.Play("wait 2\n");
		Assert.Contains("sound menu_background", log);
		Assert.Contains("Android: interstitial ad shown", log);
		Assert.Contains("Android: banner ad of size 80 shown at position 1", log);
	}
}
