using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	// Exceptions from other areas' scripts still thrown in this branch; the board's own code must throw none.
	static readonly string[] elsewhere = { "FishScript", "TotemPanel", "JellyFishManager", "GameViewNextStageLabel" };

	static void NoBoardErrors()
	{
		Assert.Empty(Engine.Errors.Select(e => e.ToString().Split('\n')[1]).Where(e => !elsewhere.Any(e.Contains)));
	}

	// A game on stage n, started with Play as a player would; waits until the board is laid.
	static Player Play(int stage, int seed = 7)
	{
		UnityEngine.Random.seed = seed;
		Player player = new Player();
		UserManager.GetInstance().Stage = stage;
		StageManager.GetInstance().GotoStage(stage);
		player.Run("click PlayGameButton", "wait 4");
		Engine.Errors.Clear();
		return player;
	}

	// Arranges a piece through the game's own code.
	static void Set(int x, int y, int type)
	{
		Board.CubeAt(x, y).SetCubeType(type, false);
		GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(x, y, type);
	}

	static string[] Rows(Player p) { return p.Run("board").Split('\n', StringSplitOptions.RemoveEmptyEntries); }

	static string Moves() { return Player.Find<UILabel>("StageMovesLabel").text; }

	[Fact]
	public void SwipeThatMatchesClearsThePiecesWhichFallAndRefill()
	{
		Player p = Play(2);
		Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5);
		string[] before = Rows(p);
		p.Run("drag 1 2 0 2", "wait 2");
		string[] after = Rows(p);
		Assert.Equal("27", Moves());
		Assert.True(GameView.GetInstance().Score > 0);
		Assert.DoesNotContain(after, r => r.Contains(" 5") || r.Contains("."));
		// columns 0 and 1 fell by one cell: the bottom row now holds what stood on the row above
		Assert.Equal(before[7].Substring(0, 6), after[8].Substring(0, 6));
		NoBoardErrors();
	}

	[Fact]
	public void SwipeThatMatchesNothingIsUndone()
	{
		Player p = Play(2);
		string[] before = Rows(p);
		p.Run("drag 4 4 4 5", "wait 1");
		Assert.Equal(before, Rows(p));
		Assert.Equal("28", Moves());
		NoBoardErrors();
	}

	[Fact]
	public void HammerBreaksTheCellTappedTwiceAndShuffleAndHintCostCoins()
	{
		Player p = Play(2);
		UserManager user = UserManager.GetInstance();
		user.AddCorns(1000);
		int corns = user.Corns;
		p.Run("click ChuiButton", "tap 3 3");
		Assert.Equal(corns, user.Corns);
		p.Run("tap 3 3", "wait 0.1");
		Assert.Null(Board.CubeAt(3, 3));
		Assert.Equal(corns - user.CHUI_COST_CORNS, user.Corns);
		p.Run("wait 2");
		string[] before = Rows(p);
		p.Run("click RefreshButton", "wait 1");
		Assert.NotEqual(before, Rows(p));
		Assert.Equal(corns - user.CHUI_COST_CORNS - user.REFRESH_COST_CORNS, user.Corns);
		p.Run("click HintButton");
		Assert.Equal(corns - user.CHUI_COST_CORNS - user.REFRESH_COST_CORNS - user.HINT_COST_CORNS, user.Corns);
		NoBoardErrors();
	}

	[Fact]
	public void BossStageOffersAWeakerBossForCoins()
	{
		UnityEngine.Random.seed = 7;
		Player p = new Player();
		UserManager.GetInstance().Stage = 13;
		StageManager.GetInstance().GotoStage(13);
		string shown = p.Run("click PlayGameButton", "wait 1", "show MessageWindow");
		Assert.Contains("PriceLabel: \"350\"", shown);
		Assert.Contains("PriceLabel: \"600\"", shown);
		UserManager.GetInstance().AddCorns(1000);
		int corns = UserManager.GetInstance().Corns;
		p.Run("click JMBossSelectorPlayButton#2", "wait 3");
		Assert.Equal(corns - 350, UserManager.GetInstance().Corns);
		Assert.Equal(0.85f, StageManager.GetInstance().BossLifePercent);
		Assert.Equal(2, UIManager.GetInstance().CurrentView());
		Assert.DoesNotContain(".", string.Join("", Rows(p)));
	}

	[Fact]
	public void PauseResumesAndEscapePausesAndGivingUpFailsTheStage()
	{
		Player p = Play(2);
		p.Run("click PauseButton", "wait 1");
		Assert.NotNull(Player.Find<PauseResumeButton>());
		p.Run("click PauseResumeButton", "wait 1");
		Assert.Null(Player.Find<PauseResumeButton>());
		int lives = LifeManager.GetInstance().CurrentLives;
		p.Run("key escape", "wait 1", "click PauseBackButton", "wait 1");
		Assert.Contains("Give up this round?", p.Run("show MessageWindow"));
		p.Run("click MessageOKButton", "wait 3");
		Assert.Contains("You will not lose you life in the first one hour", p.Run("show MessageWindow"));
		// within the first hour a failed stage gives back the life that Play spent
		Assert.Equal(lives + 1, LifeManager.GetInstance().CurrentLives);
		NoBoardErrors();
	}

	[Fact]
	public void RestartFromPauseCostsALife()
	{
		Player p = Play(2);
		int lives = LifeManager.GetInstance().CurrentLives;
		p.Run("click PauseButton", "wait 1", "click PauseRestartButton", "wait 1");
		Assert.Equal(lives - 1, LifeManager.GetInstance().CurrentLives);
		NoBoardErrors();
	}

	[Fact]
	public void RunningOutOfMovesLosesTheStage()
	{
		Player p = Play(2);
		StageManager.GetInstance().StageMoves = 1;
		Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5);
		string shown = p.Run("drag 1 2 0 2", "wait 4", "show MessageWindow");
		Assert.Equal(0, StageManager.GetInstance().StageMoves);
		Assert.Contains("Window", shown);
		NoBoardErrors();
	}
}
