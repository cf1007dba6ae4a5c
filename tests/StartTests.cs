using Xunit;

public class StartTests
{
	[Fact]
	public void SoundSettingIsKeptAcrossARestart()
	{
		Player player = new Player();
		Assert.Equal("MuteSEOn", Player.Find<UISprite>("MuteButtonClick").spriteName);
		player.Run("click MuteButtonClick");
		Assert.Equal("MuteSEOff", Player.Find<UISprite>("MuteButtonClick").spriteName);
		player = player.Restart();
		player.Run("wait 0.1");
		Assert.Equal("MuteSEOff", Player.Find<UISprite>("MuteButtonClick").spriteName);
	}

	[Fact]
	public void FeedbackButtonOpensAMailOnItsTopic()
	{
		string shown = new Player().Run("click JMEmailReportBugButton");
		Assert.Contains("[open url] mailto:?subject=Report%20Bug", shown);
	}

	[Fact]
	public void GameCenterButtonShowsTheLeaderboard()
	{
		string shown = new Player().Run("click GameCenterButton");
		Assert.Contains("[game center] leaderboard", shown);
	}
}
