// The map and the stage flow: pick a stage, see its goal, play it, win it; and the rules of locks, stars and goals.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	// A new game on the map.
	static Player OnTheMap()
	{
		Player player = new Player();
		player.Run("wait 0.2");
		return player;
	}

	static GameObject Stage(int n) { return GameHost.FindActive("Stage" + n); }

	static string Sprite(string path) { return (GameHost.FindActive(path.Split('/')[0]).transform.FindChild(path.Substring(path.IndexOf('/') + 1)).GetComponent(typeof(UISprite)) as UISprite).spriteName; }

	// The texts of the goal that the preview shows: the goal objects that StageTargetObj did not move away.
	static string Goal()
	{
		Transform target = StageTargetObj.GetInstance().transform;
		return string.Join("\n", Enumerable.Range(0, target.childCount).Select(i => target.GetChild(i)).Where(o => o.localPosition.x == 0)
			.SelectMany(o => Enumerable.Range(0, o.childCount).Select(i => o.GetChild(i).GetComponent<UILabel>())).Where(l => l != null).Select(l => ": \"" + l.text));
	}

	// Plays stage n from the map (stage 1 from the move that its tutorial points at) and wins it by swipes; the moves after
	// the tutorial's.
	internal static int Win(Player player, int n)
	{
		UnityEngine.Random.seed = 3;
		player.Run("click Stage" + n, "wait 1", "click PlayGameButton", "wait 4");
		if (n == 1) player.Run("drag 2 3 3 3");
		BoardTests.Settle(player);
		int moves = BoardTests.PlayToEnd(player);
		Assert.Equal(n, StageManager.HighestStage);
		return moves;
	}

	[Fact]
	public void TheMapShowsItsStagesWithLocksAndALockedStageDoesNothing()
	{
		Player player = OnTheMap();
		Assert.Equal(1, UIManager.GetInstance().CurrentView());
		string shown = player.Run("show MapPanel");
		Assert.Contains("AAATempO/Stage1/stageBg: [StageOn]", shown);
		Assert.Contains("AAATempO/Stage3/stageBg: [StageOff]", shown);
		// a locked stage's number is hidden
		Assert.Contains("AAATempO/Stage1/stageLabel: \"1\"", shown);
		Assert.DoesNotContain("Stage3/stageLabel", shown);
		// the map's widgets (and the side menu's) only: none of the board's or of another game's panels
		Assert.All(player.Run("show").Split('\n', StringSplitOptions.RemoveEmptyEntries), l => Assert.Matches("^UI Root/(MapView|Mute\\w+|JMFacebookInviteButton)[/:]", l));
		player.Run("click Stage3", "wait 1");
		Assert.False(MainView.GetInstance().IsStageViewShow());
		Assert.DoesNotContain("StageDescPanel", player.Run("show MainView"));
		Player.NoErrors();
	}

	[Fact]
	public void AnOpenStageOpensItsPreviewWithItsGoalAndCloses()
	{
		Player player = OnTheMap();
		string shown = player.Run("click Stage1", "wait 1", "show stageViewObj");
		Assert.Equal(1, UserManager.GetInstance().Stage);
		Assert.Contains("StageDescPanel/StageLabel: \"Stage 1\"", shown);
		Assert.Contains("StageDescPanel/ScoreLabel: \"Best score: 0\"", shown);
		Assert.Contains("targetGatherObj/targetGatherGrid/gatherItem1/gatherLabel1: \"" + StageManager.GetInstance().GetGatherTarget(1) + "\"", shown);
		player.Run("click StageDescribeCloseButton", "wait 1");
		Assert.DoesNotContain("StageDescPanel", player.Run("show MainView"));
		Player.NoErrors();
	}

	[Fact]
	public void PlaySpendsALifeAndOpensTheBoardWithTheTutorialOfStageOne()
	{
		Player player = OnTheMap();
		player.Run("click Stage1", "wait 1", "click PlayGameButton", "wait 3");
		Assert.Equal(LifeManager.DEFAULT_MAX_LIVES - 1, LifeManager.GetInstance().CurrentLives);
		Assert.Equal(2, UIManager.GetInstance().CurrentView());
		Assert.Equal(1, GameView.GetInstance().Stage);
		Assert.Contains("message: \"Swipe fish to match three!\"", player.Run("show MessageWindow"));
		Assert.True(MessageWindow.GetInstance().IsStageTrained(1));
		// the tutorial covers the board but the four fish it points at
		GameCube[] cubes = Engine.Objects.Select(go => go.GetComponent(typeof(GameCube)) as GameCube).Where(c => c != null).ToArray();
		Assert.Equal(new[] { "2,3", "3,3", "3,4", "3,5" }, cubes.Where(c => !c.Covered).Select(c => c.GetCOX() + "," + c.GetCOY()).OrderBy(p => p));
		Assert.True(cubes.Length > 40);
		Assert.DoesNotContain("StageDescPanel", player.Run("show MapView"));
		Player.NoErrors();
	}

	[Fact]
	public void AStageWithoutTutorialStartsWithItsGoalBanner()
	{
		Player player = OnTheMap();
		StageManager.SetStageLocked(2, false);
		MapPanel.GetInstance().UpdateStageStatus(2);
		player.Run("click Stage2", "wait 1", "click PlayGameButton", "wait 3");
		string shown = player.Run("show MessageWindow");
		StageManager stages = StageManager.GetInstance();
		Assert.Contains("stageTargetBannerPrefab(Clone)/Label: \"", shown);
		Assert.Contains("You have " + stages.StageMoves + " moves\"", shown);
		Assert.Contains("gatherObj/TargetText: \"", shown);
		player.Run("click stageTargetBannerPrefab(Clone)", "wait 2");
		Assert.DoesNotContain("stageTargetBannerPrefab", player.Run("show MessageWindow"));
		Player.NoErrors();
	}

	[Fact]
	public void AWonStageShowsTheClearScreenRecordsItAndUnlocksTheNext()
	{
		Player player = OnTheMap();
		int corns = UserManager.GetInstance().Corns;
		Assert.True(StageManager.StageLocked(2));
		// a gather stage takes a fair part of its 20 moves
		Assert.InRange(Win(player, 1), 5, 19);
		Assert.Equal(1, UIManager.GetInstance().CurrentView());
		Assert.True(MainView.GetInstance().IsStagePassViewShow());
		string shown = player.Run("show stagePassObj");
		Assert.Contains("StagePassPanel/StageLabel: \"Stage 1\"", shown);
		int stars = StageManager.StageStars(1);
		Assert.InRange(stars, 1, 3);
		Assert.Contains("StagePassPanel/CoinsLabel: \"+" + stars * 3 * 10 + "\"", shown);
		Assert.Equal(corns + stars * 3 * 10, UserManager.GetInstance().Corns);
		Assert.Equal(1, StageManager.HighestStage);
		Assert.Equal(LifeManager.DEFAULT_MAX_LIVES, LifeManager.GetInstance().CurrentLives);
		Assert.False(StageManager.StageLocked(2));
		Assert.Equal("StageOn", Sprite("Stage2/stageBg"));
		Player.NoErrors();
		// kept after a restart: the stars on the map, the next stage open and the one after locked, the score on the preview
		int score = StageManager.StageScore(1);
		player = player.Restart();
		player.Run("wait 0.2");
		Assert.Equal("StageStar" + stars, Sprite("Stage1/stageBg"));
		Assert.Equal("StageOn", Sprite("Stage2/stageBg"));
		Assert.Equal("StageOff", Sprite("Stage3/stageBg"));
		Assert.Contains("ScoreLabel: \"Best score: " + score + "\"", player.Run("click Stage1", "wait 1", "show StageDescPanel"));
	}

	[Fact]
	public void AfterAWinNextOpensTheNextStageReplayItsPreviewAndHomeGoesBackToTheMap()
	{
		Player player = OnTheMap();
		Win(player, 1);
		string shown = player.Run("click StageNextButton", "wait 1", "show MainView");
		Assert.Equal(2, UserManager.GetInstance().Stage);
		Assert.Contains("StageDescPanel/StageLabel: \"Stage 2\"", shown);
		Assert.DoesNotContain("StagePassPanel", shown);
		Assert.Equal("StageStar" + StageManager.StageStars(1), Sprite("Stage1/stageBg"));

		// Next also opened the day's bonus, which a new player has not claimed
		player.Run("click JMDailyBonusCloseButton", "wait 1", "click StageDescribeCloseButton", "wait 1");
		Win(player, 2);
		shown = player.Run("click StageReplayButton", "wait 1", "show MainView");
		Assert.Equal(2, UserManager.GetInstance().Stage);
		Assert.Equal(1, UIManager.GetInstance().CurrentView());
		Assert.DoesNotContain("StagePassPanel", shown);
		Assert.Contains("StageDescPanel/StageLabel: \"Stage 2\"", shown);
		Assert.Contains("gatherItem1/gatherLabel1: \"" + StageManager.GetInstance().GetGatherTarget(1) + "\"", shown);

		Win(player, 3);
		shown = player.Run("click StagePassHomeButtonScript", "wait 1", "show MainView");
		Assert.DoesNotContain("StagePassPanel", shown);
		Assert.DoesNotContain("StageDescPanel", shown);
		Assert.Equal(3, StageManager.HighestStage);
		Player.NoErrors();
	}

	[Fact]
	public void EscapeOnTheMapClosesThePreview()
	{
		Player player = OnTheMap();
		player.Run("click Stage1", "wait 1", "key escape", "wait 1");
		Assert.False(MainView.GetInstance().IsStageViewShow());
		Player.NoErrors();
	}

	[Fact]
	public void EachStageModeHasItsGoalOnThePreviewAndTheBanner()
	{
		OnTheMap();
		StageManager stages = StageManager.GetInstance();
		(int mode, string preview, string banner)[] goals = {
			(StageManager.STAGE_MODE_SCORE, "Get score : ", "Reach "), (StageManager.STAGE_MODE_MUD_CLEAR, "Clear all this mud", "Clear all the mud"),
			(StageManager.STAGE_MODE_DIAMOND, "Bring ", "Collet "), (StageManager.STAGE_MODE_MUSHROOM, "Clear all mushrooms", "Clear all mushrooms"),
			(StageManager.STAGE_MODE_ENEMY, "Clear all enemies", "Clear all monsters"), (StageManager.STAGE_MODE_EGG, "Birth your birds", "Collect birds"),
			(StageManager.STAGE_MODE_FLOWER, "Grow your flowers", "Collect flowers"), (StageManager.STAGE_MODE_RESCUE, "Rescue trapped fruits", "Rescue trapped fruits"),
			(StageManager.STAGE_MODE_RESCUE_FROM_MUD, "Rescue mud fruits", "Rescue muddy fruits"), (StageManager.STAGE_MODE_COLOR_SQE, "Fullfill colored fruits.", "Fullfill colored fruits!"),
			(StageManager.STAGE_MODE_PIG, "Catch pigs", null) };
		UILabel text = new GameObject("TargetText").AddComponent(typeof(UILabel)) as UILabel;
		StageTargetBannerText bannerText = text.gameObject.AddComponent(typeof(StageTargetBannerText)) as StageTargetBannerText;
		foreach ((int mode, string preview, string banner) in goals)
		{
			int stage = Enumerable.Range(1, MapPanel.STAGE_NUM).First(n => { stages.ReInitStageData(n); return stages.StageMode == mode; });
			UserManager.GetInstance().Stage = stage;
			StageTargetObj.GetInstance().UpdateTarget();
			string shown = Goal();
			Assert.Contains(": \"" + preview, shown);
			Assert.Contains("You have " + stages.StageMoves + " moves", shown);
			Engine.Call(bannerText, "Start", null, false);
			Engine.Call(bannerText, "Update", null, false);
			if (banner != null) Assert.StartsWith(banner, text.text);
		}
		Player.NoErrors();
	}
}
