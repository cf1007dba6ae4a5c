using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	// A game on stage n, started with Play as a player would; waits until the board is laid.
	static Player Play(int stage, int seed = 7, Player player = null)
	{
		UnityEngine.Random.seed = seed;
		player = player ?? new Player();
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

	// Waits until the cascades end and the board is full again (each cascade takes one to two seconds).
	static void Settle(Player p)
	{
		for (int quiet = 0, i = 0; quiet < 3 && i < 60; i++)
		{
			p.Run("wait 0.25");
			bool busy = string.Join("", Rows(p)).Contains(".") || Engine.Objects.Any(go => go.GetComponent(typeof(GameCube)) is GameCube c && (c.IsMoving() || c.IsDestroying()));
			quiet = busy ? 0 : quiet + 1;
		}
	}

	static string Moves() { return Player.Find<UILabel>("StageMovesLabel").text; }

	static int Count(string prefab) { return Engine.Objects.Count(go => go.activeInHierarchy && go.name == prefab + "(Clone)"); }

	static int CountType(int type)
	{
		int n = 0;
		for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++) if (Board.CubeAt(x, y) != null && Board.CubeAt(x, y).GetCubeType() == type) n++;
		return n;
	}

	// Stage 2 has four colours: type 5 is only where a test puts it.
	[Fact]
	public void FourFiveAndCrossedMatchesFireTheirFishPowers()
	{
		Player p = Play(2);
		Set(0, 0, 5); Set(0, 1, 5); Set(0, 3, 5); Set(1, 2, 5);
		p.Run("drag 1 2 0 2", "wait 0.2");
		Assert.True(Count("fishPowerPrefab_4_2_1") > 0);
		Assert.Equal(0, Count("fishPowerPrefab_c_1") + Count("fishPowerPrefab_5_4"));
		Settle(p);
		Assert.Equal(0, CountType(5));
		// five in a row: every other fish of that colour is hit by a bullet
		Set(0, 0, 5); Set(0, 1, 5); Set(0, 3, 5); Set(0, 4, 5); Set(1, 2, 5); Set(6, 7, 5);
		p.Run("drag 1 2 0 2", "wait 0.3");
		Assert.True(Count("fishPowerPrefab_5_4") > 0);
		Settle(p);
		Assert.Equal(0, CountType(5));
		// an L: three along the row and three up the column (a new game: the stage may be won by now)
		p = Play(2);
		Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5); Set(2, 2, 5); Set(0, 3, 5);
		p.Run("drag 0 3 0 2", "wait 0.4");
		Assert.True(Count("fishPowerPrefab_c_1") > 0);
		Settle(p);
		// a power fish fires when it is matched: the cells around it are cleared
		Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5);
		Board.CubeAt(0, 0).ChangeToPowerCube(1);
		GameCube above = Board.CubeAt(1, 0), aboveNext = Board.CubeAt(1, 1);
		p.Run("drag 1 2 0 2");
		Settle(p);
		Assert.True(above == null && aboveNext == null);
		Assert.DoesNotContain(".", string.Join("", Rows(p)));
		Player.NoErrors();
	}

	[Fact]
	public void DiamondEggFlowerAndPigStagesCountTheirTargets()
	{
		foreach (int[] s in new[] { new[] { 50, 100 }, new[] { 60, 31 }, new[] { 70, 47 }, new[] { 80, 57 } })
		{
			Player p = Play(s[0]);
			StageManager sm = StageManager.GetInstance();
			Func<int> num = () => s[0] == 50 ? sm.DiamondNum : s[0] == 60 ? sm.EggNum : s[0] == 70 ? sm.FlowerNum : sm.PigNum;
			Assert.True((s[0] == 50 ? sm.TargetDiamondNum : s[0] == 60 ? sm.EggTarget : s[0] == 70 ? sm.FlowerTarget : sm.PigTarget) > 0);
			Set(4, 4, s[1]);
			Assert.DoesNotMatch(@"\d{4}", p.Run("board"));
			UserManager.GetInstance().AddCorns(1000);
			int before = num();
			p.Run("click ChuiButton", "tap 4 4", "tap 4 4", "wait 2");
			Assert.True(num() > before);
			Player.NoErrors();
		}
	}

	// The taught stages fix the fish under their tutorial so that the pointed move matches.
	[Fact]
	public void TutorialMovesMatchAndMudAndChainsReact()
	{
		Player p = Play(1);
		Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { Board.CubeAt(2, 3), Board.CubeAt(3, 4), Board.CubeAt(3, 5), Board.CubeAt(3, 3) }.Select(c => c.GetCubeType()));
		p.Run("drag 2 3 3 3", "wait 2");
		Assert.Equal("19", Moves());
		p = Play(6);
		StageManager sm = StageManager.GetInstance();
		Assert.True(sm.BackgroundMud(5, 4));
		p.Run("drag 4 3 5 3", "wait 2");
		Assert.False(sm.BackgroundMud(5, 4) || sm.BackgroundMud(5, 5));
		p = Play(34);
		sm = StageManager.GetInstance();
		Assert.True(Board.CubeAt(4, 2).IsChained());
		p.Run("drag 5 3 4 3", "wait 2");
		Assert.False(sm.BackgroundBlockChain(4, 2) || sm.BackgroundBlockDChain(4, 2));
		// a match beside a mushroom weakens it; a match of eggs hatches one of them
		p = Play(14);
		sm = StageManager.GetInstance();
		Assert.True(sm.BackgroundBlockMushroomAll(5, 1));
		p.Run("drag 5 2 5 3", "wait 2");
		Assert.False(sm.BackgroundBlockMushroomAll(5, 1) && sm.MushroomNum == 3);
		p = Play(27);
		p.Run("drag 2 5 1 5", "wait 2");
		Assert.Equal(1, CountType(32));
		Player.NoErrors();
	}

	[Fact]
	public void SwipeThatMatchesClearsThePiecesWhichFallAndRefill()
	{
		Player p = Play(2);
		Set(0, 0, 3); Set(0, 1, 3); Set(1, 2, 3);
		string[] before = Rows(p);
		p.Run("drag 1 2 0 2");
		Settle(p);
		string[] after = Rows(p);
		Assert.Equal("27", Moves());
		Assert.True(GameView.GetInstance().Score > 0);
		Assert.DoesNotContain(after, r => r.Contains("."));
		// columns 0 and 1 fell by one cell: the bottom row now holds what stood on the row above
		Assert.Equal(before[7].Substring(0, 6), after[8].Substring(0, 6));
		Player.NoErrors();
	}

	[Fact]
	public void SwipeThatMatchesNothingIsUndone()
	{
		Player p = Play(2);
		Set(4, 4, 5); Set(4, 5, 6);
		string[] before = Rows(p);
		p.Run("drag 4 4 4 5", "wait 1");
		Assert.Equal(before, Rows(p));
		Assert.Equal("28", Moves());
		Player.NoErrors();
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
		p.Run("click HintButton", "wait 0.1");
		Assert.Equal(corns - user.CHUI_COST_CORNS - user.REFRESH_COST_CORNS - user.HINT_COST_CORNS, user.Corns);
		// the paid hint shows at once: two fish jump
		Assert.Equal(2, Engine.Objects.Count(go => go.name == "Sprite" && go.transform.parent != null && go.transform.parent.gameObject.GetComponent(typeof(GameCube)) != null && go.transform.localPosition.y > 0));
		Player.NoErrors();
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
		// a match of a boss colour hurts the boss
		Engine.Errors.Clear();
		Set(0, 0, 1); Set(0, 1, 1); Set(1, 2, 1);
		p.Run("drag 1 2 0 2", "wait 3");
		Assert.True(StageManager.GetInstance().GetBossLifePercent() < 100);
		Player.NoErrors();
	}

	// Each stage mode is won by its own target (as the bullets and matches report it: victory, or the splash time of the moves left) and lost when the moves run out.
	[Fact]
	public void EachStageModeIsWonByItsTargetAndLostWithoutMoves()
	{
		foreach (int stage in new[] { 2, 3, 6, 50, 14, 60, 70, 80 })
		{
			Play(stage);
			StageManager sm = StageManager.GetInstance();
			GameEngine ge = GameEngine.GetInstance();
			Assert.False(sm.CheckVictory());
			sm.StageMoves = 0;
			sm.CheckLose();
			Assert.True(sm.IsPendingCheckLose() && sm.CheckLoseDo(), "lost stage " + stage);
			sm.StageMoves = 10;
			int mode = sm.StageMode;
			if (mode == StageManager.STAGE_MODE_SCORE) GameView.GetInstance().AddScore(sm.TargetScore);
			else if (mode == StageManager.STAGE_MODE_MUD_CLEAR || mode == StageManager.STAGE_MODE_MUSHROOM)
			{
				for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++) if (!sm.BackgroundWallSingle(x, y)) sm.SetBackgroundBlank(x, y);
			}
			else for (int i = 1; i <= 4; i++) if (ge.GetGatherType(i) != 0) sm.AddGatherTypeN(ge.GetGatherType(i), 99);
			Assert.True(sm.CheckVictory() || ge.GamePendingEnd() || ge.Splashing, "stage " + stage);
			Player.NoErrors();
		}
	}

	// With no move left the board reshuffles itself.
	[Fact]
	public void BoardWithNoMoveLeftReshuffles()
	{
		Player p = Play(2);
		for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++) Set(x, y, (x + 2 * y) % 4 + 1);
		string[] stuck = Rows(p);
		p.Run("drag 4 4 4 5", "wait 3");
		Assert.NotEqual(stuck, Rows(p));
		Assert.Equal("28", Moves());
		Player.NoErrors();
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
		Player.NoErrors();
	}

	[Fact]
	public void RestartFromPauseCostsALife()
	{
		Player p = Play(2);
		int lives = LifeManager.GetInstance().CurrentLives;
		p.Run("click PauseButton", "wait 1", "click PauseRestartButton", "wait 1");
		Assert.Equal(lives - 1, LifeManager.GetInstance().CurrentLives);
		Player.NoErrors();
	}

	[Fact]
	public void RunningOutOfMovesLosesTheStageAndALifeAfterTheFirstHour()
	{
		Player p = new Player();
		PlayerPrefs.SetString(LifeManager.FIRST_LAUNCH_TIME_RECORD, DateTime.Now.AddHours(-2).ToString());
		PlayerPrefs.Save();
		p = Play(2, 7, p.Restart());
		int lives = LifeManager.GetInstance().CurrentLives;
		void LastMove()
		{
			StageManager.GetInstance().StageMoves = 1;
			Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5);
			p.Run("drag 1 2 0 2", "wait 4");
		}
		LastMove();
		Assert.Equal(0, StageManager.GetInstance().StageMoves);
		Assert.True(MessageWindow.GetInstance().IsOutMovesWindowShow());
		p.Run("click OutMovesCloseButton", "wait 3");
		Assert.False(MessageWindow.GetInstance().IsOutMovesWindowShow());
		Assert.Equal(1, Count("stageFailedWindowPrefab"));
		// past the first hour the life that Play spent is not given back
		Assert.False(LifeManager.GetInstance().IsFirstFailling());
		Assert.Equal(lives, LifeManager.GetInstance().CurrentLives);
		// the failed window closes to the map without the board, and the next loss runs out of moves again
		p.Run("click StageFailedCloseButton", "wait 1");
		Assert.Equal(1, UIManager.GetInstance().CurrentView());
		Assert.Matches("^[. ]*$", string.Join("", Rows(p)));
		StageManager.SetStageLocked(2, false);
		MapPanel.GetInstance().UpdateStageStatus(2);
		p.Run("click Stage2", "wait 1", "click PlayGameButton", "wait 4");
		LastMove();
		Assert.True(MessageWindow.GetInstance().IsOutMovesWindowShow());
		Player.NoErrors();
	}
}
