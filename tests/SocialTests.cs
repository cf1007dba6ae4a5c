// Settings, Facebook, leaderboards, more apps and ads, the rate prompt, the feedback mail, navigation and the road block.
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
	Player Start(Player player = null)
	{
		player = player ?? new Player();
		player.Run("wait 0.1");
		return player;
	}


	static string Sprite(string name) { return Player.Find<UISprite>(name).spriteName; }
	static string Label(string name) { return Player.Find<UILabel>(name).text; }
	static string Label(string parent, string child) { return GameHost.FindActive(parent).transform.FindChild(child).GetComponent<UILabel>().text; }
	static bool ViewOn(string view) { return Scene.Root.transform.FindChild(view).gameObject.active; }
	static bool Shown(string name) { return GameHost.FindActive(name) != null; }

	// J16
	[Fact]
	public void MusicAndSoundTogglesAreKeptAcrossARestart()
	{
		Player player = Start();
		Assert.Equal("MuteBGMOn", Sprite("MuteMusicButton"));
		player.Run("click MuteMusicButton", "click MuteSoundButton");
		Assert.Equal("MuteBGMOff", Sprite("MuteMusicButton"));
		Assert.Equal("MuteSEOff", Sprite("MuteSoundButton"));
		Player.NoErrors();
		player = Start(player.Restart());
		Assert.Equal("MuteBGMOff", Sprite("MuteMusicButton"));
		Assert.Equal("MuteSEOff", Sprite("MuteSoundButton"));
		Assert.False(SettingManager.GetInstance().IsBGMEnable());
		Assert.False(SettingManager.GetInstance().IsSEEnable());
		player.Run("click MuteMusicButton");
		Assert.Equal("MuteBGMOn", Sprite("MuteMusicButton"));
		Assert.True(SettingManager.GetInstance().IsBGMEnable());
		Assert.False(SettingManager.GetInstance().IsSEEnable());
	}

	[Fact]
	public void SideMenuSlidesOutAndTheVeilSlidesItBack()
	{
		Player player = Start();
		Transform music = GameHost.FindActive("MuteMusicButton").transform;
		Assert.Equal(SettingButton.HIDE_OFFSET_X, music.localPosition.x);
		player.Run("click SettingButton", "wait 1");
		Assert.Equal(0, music.localPosition.x, 1);
		Assert.True(MainView.GetInstance().blackBg.gameObject.active);
		player.Run("click SettingBlankButton", "wait 1");
		Assert.Equal(SettingButton.HIDE_OFFSET_X, music.localPosition.x, 1);
		Assert.False(MainView.GetInstance().blackBg.gameObject.active);
		Player.NoErrors();
	}

	// J16, J21
	[Fact]
	public void SettingsWindowClosesOrLeadsToTheFeedbackMail()
	{
		Player player = Start();
		player.Run("click JMFacebookButton", "wait 1");
		Assert.Equal("Connect", Label("JMSettingFacebookConnectButton", "_buttonLabel"));
		Assert.Equal("Guest", Label("JMSettingWindowFacebookNameLabel"));
		player.Run("click JMEmailButton", "wait 1");
		Assert.False(Shown("JMEmailButton"));
		string shown = player.Run("click JMEmailPurchaseIssueButton", "click JMEmailReportBugButton", "click JMEmailSuggestionButton");
		Assert.Contains("[open url] mailto:?subject=Purchase%20Issue", shown);
		Assert.Contains("[open url] mailto:?subject=Report%20Bug", shown);
		Assert.Contains("[open url] mailto:?subject=Suggestion", shown);
		player.Run("click JMEmailCloseButton");
		Assert.False(Shown("JMEmailCloseButton"));
		player.Run("click JMFacebookButton", "wait 1", "click JMSettingCloseButton");
		Assert.False(Shown("JMSettingCloseButton"));
		Player.NoErrors();
	}

	// J12: the login records the one-time reward; src names no amount, so no coins are made up
	[Fact]
	public void FacebookLoginFromSettingsThenInvites()
	{
		Player player = Start();
		int corns = UserManager.GetInstance().Corns;
		player.Run("click JMFacebookButton", "wait 1", "click JMSettingFacebookConnectButton");
		Assert.True(FB.IsLoggedIn);
		Assert.True(UserRewardManager.GetInstance().FacebookLoginRewarded);
		Assert.Equal(corns, UserManager.GetInstance().Corns);
		Assert.Equal("Invite", Label("JMSettingFacebookConnectButton", "_buttonLabel"));
		Assert.Equal("Facebook ID: \n1000", Label("JMSettingWindowFacebookNameLabel"));
		Assert.Contains("[facebook] app request \"Invite friends\"", player.Run("click JMSettingFacebookConnectButton"));
		Player.NoErrors();
		player = Start(player.Restart());
		Assert.True(UserRewardManager.GetInstance().FacebookLoginRewarded);
	}

	[Fact]
	public void InviteAndShareButtonsAskForALoginFirst()
	{
		Player player = Start();
		Assert.Equal("FacebookConnectRewardButton", Sprite("JMFacebookInviteButton"));
		Assert.DoesNotContain("[facebook]", player.Run("click JMFacebookInviteButton"));
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("FacebookConnectInviteButton", Sprite("JMFacebookInviteButton"));
		foreach (string button in new[] { "JMFacebookInviteButton", "InviteButton", "InviteRewardButton" })
			Assert.Contains("[facebook] app request \"Invite friends\": Come and play with me!", player.Run("click " + button));
		Assert.Contains("[facebook] feed post: I have passed stage", player.Run("click FacebookShareButtonClickScript"));
		FB.Logout();
		player.Run("click FacebookLoginButton");
		Assert.True(FB.IsLoggedIn);
		Player.NoErrors();
	}

	[Fact]
	public void StagePreviewListsThePlayerAndAnInviteRow()
	{
		Player player = Start();
		player.Run("click Stage1", "wait 1");
		Assert.Equal("Stage 1", Label("StageLabel"));
		Assert.Equal("Me", Label("FriendScoreItem00", "nameLabel"));
		Assert.Equal("Invite friends", Label("FriendScoreItem01", "nameLabel"));
		Assert.Contains("Grid/FriendScoreItem00/nameLabel: \"Me\"", player.Run("show FacebookLeaderboardPannel"));
		Assert.Null(GameHost.FindActive("FriendScoreItem02"));
		Assert.DoesNotContain("[facebook]", player.Run("click FriendScoreItem00", "click FriendScoreItem01"));
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("[facebook] app request \"Invite friends\"", player.Run("click FriendScoreItem01"));
		Player.NoErrors();
	}

	// J22; the stand-in has no friends, so the test hands over the friend's request for a life that the SDK would bring
	[Fact]
	public void MessagesWindowAndAGiftOfALife()
	{
		Player player = Start();
		player.Run("click JMMessageButton", "wait 1");
		Assert.True(Shown("JMMessageCloseButton"));
		player.Run("click JMMessageCloseButton");
		Assert.False(Shown("JMMessageCloseButton"));
		MessageWindow.GetInstance().ShowFriendAppRequest("2000", "Ann", "Ann needs a life", MessageWindow.FRIEND_APP_REQUEST_TYPE_LIFE);
		player.Run("wait 1");
		Assert.Equal("Ann", Label("FriendName-Label"));
		Assert.Equal("Ann needs a life", Label("MessageWindow", "friendAppRequestWindowPrefab(Clone)/Message-Label"));
		Assert.Contains("[facebook] app request \"Send a life\": Here is a life for you! to 2000", player.Run("click FriendAppRequestOKButton"));
		Assert.False(Shown("FriendAppRequestOKButton"));
		MessageWindow.GetInstance().ShowFriendAppRequest("2000", "Ann", "Ann needs a life", MessageWindow.FRIEND_APP_REQUEST_TYPE_LIFE);
		Assert.DoesNotContain("[facebook]", player.Run("wait 1", "click FriendAppRequestNOButton"));
		Assert.False(Shown("FriendAppRequestNOButton"));
		Player.NoErrors();
	}

	// J19
	[Fact]
	public void LeaderboardsShowTheirRowsAndTheAppsOpenTheirStorePages()
	{
		Player player = Start();
		Assert.Contains("[game center] leaderboard", player.Run("click GameCenterButton"));
		Assert.Contains("[game center] achievements", player.Run("click AchievementButton"));
		player.Run("click LocalScoresButton", "click GlobalScoresButtone");
		Assert.Equal(9, UIManager.GetInstance().CurrentView());
		Assert.Contains("GlobalScoresView/GlobalLeaderBoardPanel/grid/adsItemPrefab(Clone)/Name-Label: \"LOADING... LEADBOARD...\"", player.Run("show GlobalScoresView"));
		Assert.Equal(7, GameObject.Find("GlobalLeaderBoardPanel").transform.FindChild("grid").childCount);
		Assert.Contains("[open url] " + Env.APP_HEX_MAZE, player.Run("click adsItemPrefab(Clone)#2"));
		player.Run("click GameOverBackButton");
		Assert.Equal(11, UIManager.GetInstance().CurrentView());
		Assert.False(ViewOn("GlobalScoresView"));
		Assert.Contains("GameOverScoresView/GameOverLeaderPanel/grid/adsItemPrefab(Clone)/Name-Label: \"Pop Stone\"", player.Run("show GameOverScoresView"));
		Assert.Contains("[open url] " + Env.APP_POP_STONE, player.Run("click adsItemPrefab(Clone)#3"));
		Player.NoErrors();
	}

	// J20: the more-apps items carry an App Store id in the inspector, which src does not give: they open nothing
	[Fact]
	public void MoreAppsView()
	{
		Player player = Start();
		player.Run("click MoreAppButton");
		Assert.Equal(10, UIManager.GetInstance().CurrentView());
		Assert.False(ViewOn("MapView"));
		Assert.DoesNotContain("[open url]", player.Run("click MoreAppItemClick"));
		Player.NoErrors();
	}

	string GiveUpAStage(Player player)
	{
		return player.Run("click Stage1", "wait 1", "click PlayGameButton", "wait 3", "key escape", "wait 1", "click PauseBackButton", "wait 0.5", "click MessageOKButton", "wait 1");
	}

	[Fact]
	public void InterstitialShowsAfterAStageOnlyWhileUnpaid()
	{
		Player player = Start();
		Assert.Contains("[ad] interstitial", GiveUpAStage(player));
		Player.NoErrors();
		GoogleIAB.TestCompletePurchase("fb_dpack1");
		player.Run("wait 0.5");
		Assert.DoesNotContain("[ad] interstitial", GiveUpAStage(player));
		player = Start(player.Restart());
		Assert.False(AdBannerManager.WillDisplayAD());
		Assert.DoesNotContain("[ad] interstitial", GiveUpAStage(player));
		Player.NoErrors();
	}

	// J18: the stage banner of every 4th stage from 8 opens the prompt (MessageWindow.OnCloseBannerComplete2) until "never"
	[Fact]
	public void RatePromptLaterKeepsAskingNeverStops()
	{
		Player player = new Player();
		StageManager.SetStageLocked(8, false);
		player = Start(player.Restart());
		player.Run("click Stage8", "wait 1", "click PlayGameButton", "wait 8");
		Assert.True(Shown("ReviewWindowNeverButton"));
		player.Run("click ReviewWindowLaterButton", "wait 1");
		Assert.False(Shown("ReviewWindowLaterButton"));
		Assert.False(UserRewardManager.GetInstance().ReviewRewarded);
		player.Run("click PauseButton", "wait 1", "click PauseRestartButton", "wait 1", "click PlayGameButton", "wait 8", "click ReviewWindowNeverButton", "wait 1");
		Assert.False(Shown("ReviewWindowNeverButton"));
		Player.NoErrors();
		player = Start(player.Restart());
		player.Run("click Stage8", "wait 1", "click PlayGameButton", "wait 8");
		Assert.False(Shown("ReviewWindowNeverButton"));
		Assert.True(UserRewardManager.GetInstance().ReviewRewarded);
	}

	// J23
	[Fact]
	public void AboutAndShopAndBack()
	{
		Player player = Start();
		foreach ((string open, int view, string back) in new[] { ("AboutButton", 3, "click AboutBackButton"), ("ShopViewButton", 5, "click StoreBackButton"),
			("TheChartButton", 5, "key escape"), ("AboutButton", 3, "key escape") })
		{
			player.Run("click " + open);
			Assert.Equal(view, UIManager.GetInstance().CurrentView());
			Assert.False(ViewOn("MapView"));
			player.Run(back, "wait 0.1");
			Assert.Equal(1, UIManager.GetInstance().CurrentView());
			Assert.True(ViewOn("MapView"));
		}
		Player.NoErrors();
	}

	[Fact]
	public void EscapeOnTheMapAsksBeforeQuitting()
	{
		Player player = Start();
		player.Run("key escape", "wait 0.1");
		Assert.Equal("Are your sure to quit game?", Label("MessageWindow", "messageWindowPrefab(Clone)/Message-Label"));
		player.Run("click MessageNOButton", "wait 0.1");
		Assert.False(Shown("messageWindowPrefab(Clone)"));
		Assert.False(player.Host.Ended);
		// OK ends the program itself (Application.Quit, then the process is killed): run it apart
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(GameHost).Assembly.Location + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["GAME_DATA_DIR"] = player.DataDir;
		using Process host = Process.Start(start);
		host.StandardInput.WriteLine("key escape\nwait 0.1\nclick MessageOKButton\nshow\n");
		host.StandardInput.Flush();
		Assert.True(host.WaitForExit(60000));
		Assert.DoesNotContain("UI Root/", host.StandardOutput.ReadToEnd());
	}

	// J24
	[Fact]
	public void RoadBlockUnlocksForDiamondsAndStaysUnlocked()
	{
		Player player = Start();
		int diamonds = UserManager.GetInstance().Diamonds;
		player.Run("click RoadBlockItemClick");
		Assert.Equal(diamonds - RoadBlockManager.UNLOCK_COST_DIAMONDS, UserManager.GetInstance().Diamonds);
		Assert.Equal(2, GameHost.FindActive("RoadBlockItemClick").GetComponent<RoadBlockItemClick>()._blockIndex);
		Player.NoErrors();
		player = Start(player.Restart());
		Assert.True(RoadBlockManager.GetInstance().IsBlockUnlocked(1));
		Assert.Equal(2, GameHost.FindActive("RoadBlockItemClick").GetComponent<RoadBlockItemClick>()._blockIndex);
		// the 20 diamonds left spent on coins
		player.BuyCoins(6, 2);
		player.Run("click RoadBlockItemClick");
		Assert.False(RoadBlockManager.GetInstance().IsBlockUnlocked(2));
		Assert.Equal(0, UserManager.GetInstance().Diamonds);
		Player.NoErrors();
	}
}
