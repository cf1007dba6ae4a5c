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

	// A new player who bought coins in the coin shop with the diamonds that a new game starts with.
	static Player CoinsBought()
	{
		Player player = new Player();
		player.BuyCoins(6);
		return player;
	}

	static string[] Rows(Player p) { return p.Run("board").Split('\n', StringSplitOptions.RemoveEmptyEntries); }

	// Waits until the cascades end and the board is full again (each cascade takes one to two seconds); watch looks on meanwhile.
	internal static void Settle(Player p, Action watch = null)
	{
		for (int quiet = 0, i = 0; quiet < 3 && i < 60; i++)
		{
			p.Run("wait 0.25");
			watch?.Invoke();
			bool busy = string.Join("", Rows(p)).Contains(".") || Engine.Objects.Any(go => go.GetComponent(typeof(GameCube)) is GameCube c && (c.IsMoving() || c.IsDestroying()));
			quiet = busy ? 0 : quiet + 1;
		}
	}

	// The cells of the lines through x,y, were the fish there of the given type (at: the type at a cell).
	static (int, int)[] LineAt(int x, int y, int type, Func<int, int, int> at)
	{
		var cells = new System.Collections.Generic.List<(int, int)>();
		if (type < 1 || type > 6) return cells.ToArray();
		int left = y, right = y, down = x, up = x;
		while (at(x, left - 1) == type) left--;
		while (at(x, right + 1) == type) right++;
		while (at(down - 1, y) == type) down--;
		while (at(up + 1, y) == type) up++;
		if (right - left >= 2) cells.AddRange(Enumerable.Range(left, right - left + 1).Select(j => (x, j)));
		if (up - down >= 2) cells.AddRange(Enumerable.Range(down, up - down + 1).Select(i => (i, y)));
		return cells.ToArray();
	}

	// A swipe that makes a line: the one whose lines lie most on or beside what the stage wants (an obstacle, a goal piece,
	// a trapped fish) or under a key; fewest: the one whose lines lie least there, the highest on the board.
	internal static string BestSwipe(bool fewest = false)
	{
		GameCube[,] cubes = new GameCube[9, 9];
		foreach (GameObject go in Engine.Objects)
			if (go.GetComponent(typeof(GameCube)) is GameCube c && go.activeInHierarchy && !c.IsDestroying() && c.GetCOX() >= 0 && c.GetCOX() < 9 && c.GetCOY() >= 0 && c.GetCOY() < 9)
				cubes[c.GetCOX(), c.GetCOY()] = c;
		int TypeAt(int x, int y) { return x < 0 || y < 0 || x > 8 || y > 8 || cubes[x, y] == null ? -1 : cubes[x, y].GetCubeType(); }
		bool Wanted((int x, int y) l)
		{
			return StageManager.GetInstance().GetBackgroundBlockType(l.x, l.y) > 2 || TypeAt(l.x, l.y) > 6 || (TypeAt(l.x, l.y) > 0 && cubes[l.x, l.y].Trapped)
				|| Enumerable.Range(l.x + 1, 8).Any(k => TypeAt(k, l.y) == 100);
		}
		string best = null;
		int most = int.MinValue;
		for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++)
			foreach ((int x2, int y2) in new[] { (x + 1, y), (x, y + 1) })
			{
				GameCube a = cubes[x, y], b = x2 > 8 || y2 > 8 ? null : cubes[x2, y2];
				if (a == null || b == null || new[] { a, b }.Any(c => c.Trapped || c.IsChained() || c.IsEnemyCube() || c.IsBugCube() || c.IsFlowerCube() || c.IsPigCube())) continue;
				int At(int i, int j) { return i == x && j == y ? b.GetCubeType() : i == x2 && j == y2 ? a.GetCubeType() : TypeAt(i, j); }
				var line = LineAt(x, y, b.GetCubeType(), At).Concat(LineAt(x2, y2, a.GetCubeType(), At)).ToArray();
				int wanted = line.SelectMany(l => new[] { l, (l.Item1 + 1, l.Item2), (l.Item1 - 1, l.Item2), (l.Item1, l.Item2 + 1), (l.Item1, l.Item2 - 1) }).Distinct().Count(Wanted);
				int rank = fewest ? x - 10 * line.Length - 100 * wanted : wanted;
				if (line.Length > 0 && rank > most) { most = rank; best = $"drag {x} {y} {x2} {y2}"; }
			}
		return best;
	}

	// Plays the best (or the fewest) swipe until the stage is won or lost, and waits for its end; the moves played.
	internal static int PlayToEnd(Player p, Action watch = null, bool fewest = false)
	{
		StageManager sm = StageManager.GetInstance();
		GameEngine ge = GameEngine.GetInstance();
		int moves = 0;
		for (int i = 0; i < 60 && sm.StageMoves > 0 && !sm.CheckVictory() && !ge.GamePendingEnd() && !ge.Splashing; i++)
		{
			string swipe = BestSwipe(fewest);
			if (swipe != null) moves++;
			p.Run(swipe ?? "wait 1");
			Settle(p, watch);
		}
		p.Run("wait 15");
		return moves;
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
		Assert.False(sm.BackgroundBlockMushroomAll(5, 1));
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
		// 600 coins bought for 10 diamonds
		Player p = Play(2, 7, CoinsBought());
		UserManager user = UserManager.GetInstance();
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
		Player p = CoinsBought();
		UserManager.GetInstance().Stage = 13;
		StageManager.GetInstance().GotoStage(13);
		string shown = p.Run("click PlayGameButton", "wait 1", "show MessageWindow");
		Assert.Contains("PriceLabel: \"350\"", shown);
		Assert.Contains("PriceLabel: \"600\"", shown);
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

	[Fact]
	public void ScoreStageIsWonByTheScoreOfItsMatches()
	{
		Player p = Play(3);
		p.Run(BestSwipe());
		Settle(p);
		Assert.NotEqual("0", Player.Find<UILabel>("GameScore").text);
		PlayToEnd(p);
		Assert.Equal(3, StageManager.HighestStage);
		Player.NoErrors();
	}

	// The boss attacks (every third move) before it dies.
	[Fact]
	public void TheBossAttacksBeforeItDies()
	{
		Player p = Play(13);
		p.Run("click JMBossSelectorPlayButton#1", "wait 4");
		bool attacked = false;
		PlayToEnd(p, () => attacked |= BossManager.GetInstance().Attacking && StageManager.GetInstance().GetBossLifePercent() > 0);
		Assert.True(attacked);
		Assert.Equal(13, StageManager.HighestStage);
		Player.NoErrors();
	}

	// Trapped fish are freed by matches through them (2 of them in the mud); the colour sequence moves on with a fish of its
	// colour, once a move: a swipe that clears the first two colours moves it on by one.
	[Fact]
	public void RescueAndColourSequenceStagesAreWonByPlaying()
	{
		foreach (int stage in new[] { 202, 221, 41 })
		{
			Player p = Play(stage);
			string goal = stage == 41 ? "_colorSeqLabel" : stage == 202 ? "_rescueLabel" : "_rescueFromMudLabel";
			Assert.Contains("\"0/", p.Run("show " + goal));
			if (stage == 41)
			{
				int first = StageManager.GetInstance().GetColorSeqCubeType(0), second = StageManager.GetInstance().GetColorSeqCubeType(1);
				Set(0, 0, first); Set(0, 1, first); Set(1, 2, first); Set(0, 2, second); Set(1, 3, second); Set(1, 4, second);
				p.Run("drag 1 2 0 2");
				Settle(p);
				Assert.Contains("\"1/7\"", p.Run("show " + goal));
			}
			PlayToEnd(p);
			Assert.Equal(stage, StageManager.HighestStage);
			Player.NoErrors();
		}
	}

	// The pieces gathered on egg, flower and pig stages (no gather goal) leave the score of the matches as it is.
	[Fact]
	public void ObstacleAndPieceStagesAreWonByPlaying()
	{
		foreach (int stage in new[] { 11, 39, 16, 60, 70, 80 })
		{
			Player p = Play(stage);
			// stages 60 and 80 ask for a rating once their goal banner is gone
			if (stage % 4 == 0) p.Run("wait 4", "click ReviewWindowLaterButton", "wait 1");
			int score = 0, fall = 0;
			PlayToEnd(p, () => { fall = Math.Max(fall, score - GameView.GetInstance().Score); score = GameView.GetInstance().Score; });
			Assert.Equal(0, fall);
			Assert.Equal(stage, StageManager.HighestStage);
			Player.NoErrors();
		}
	}

	// Keys that a match lets fall to the bottom row count one each (stage 50 wants 3).
	[Fact]
	public void KeysBroughtToTheBottomCountOneEach()
	{
		Player p = Play(50);
		void Drop(params int[] keys)
		{
			Set(0, 0, 6); Set(0, 1, 6); Set(0, 2, 1); Set(0, 3, 6);
			foreach (int y in keys) Set(1, y, 100);
			p.Run("drag 0 3 0 2");
			Settle(p);
		}
		Drop(0, 1);
		Assert.Contains("_diamondLabel: \"2/3\"", p.Run("show _diamondLabel"));
		Drop(2);
		p.Run("wait 15");
		Assert.Equal(50, StageManager.HighestStage);
		Player.NoErrors();
	}

	// A taught stage's fixed fish complete no line with the random fish laid beside them: nothing is cleared before the first move.
	[Fact]
	public void TaughtStagesAreLaidWithNoLine()
	{
		foreach (int stage in new[] { 1, 6, 14 })
			for (int seed = 1; seed <= 6; seed++)
			{
				Play(stage, seed);
				Assert.Equal(0, GameView.GetInstance().Score);
			}
		Player.NoErrors();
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
		// the failed window covers the board: a given-up stage takes no more swipes
		Assert.Contains("the board is under stageFailedWindowPrefab(Clone)", p.Run("drag 0 0 0 1"));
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
		StageManager.HighestStage = 49;
		StageManager.SetStageLocked(50, false);
		p = p.Restart();
		int lives = LifeManager.GetInstance().CurrentLives - 1;
		// swipes high on the board, a line at a time and none under a key, bring no key down to the bottom of stage 50
		void Lose()
		{
			UnityEngine.Random.seed = 7;
			p.Run("click Stage50", "wait 1", "click PlayGameButton", "wait 4");
			PlayToEnd(p, null, true);
		}
		Lose();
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
		Lose();
		Assert.True(MessageWindow.GetInstance().IsOutMovesWindowShow());
		Player.NoErrors();
	}
}
