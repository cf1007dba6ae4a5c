using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The daily bonus (J11), the prize wheel (J13) and the boosters (J14).
public class BonusTests
{
	static UserManager User { get { return UserManager.GetInstance(); } }
	static GameBottomBannerView Bottom { get { return GameBottomBannerView.GetInstance(); } }
	static Transform Part(string name, string path) { return GameHost.FindActive(name).transform.FindChild(path); }
	static float Alpha(string name, string path) { return (Part(name, path).GetComponent(typeof(UIWidget)) as UIWidget).alpha; }
	static bool Open(string prefab) { return GameHost.FindActive(prefab + "(Clone)") != null; }

	// ---- J11: the daily bonus ----

	// Days 1..n claimed at the given time, written as the calendar writes them, then the game started again.
	static Player ClaimedBefore(int n, DateTime when)
	{
		Player player = new Player();
		for (int d = 1; d <= n; d++)
		{
			PlayerPrefs.SetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + d, DailyBonusManager.BONUS_ITEM_STATUS_CHECKED);
			PlayerPrefs.SetString(DailyBonusManager.BONUS_ITEM_CHECK_TIME_PREFIX + d, when.ToString());
		}
		return player.Restart();
	}

	[Fact]
	public void DailyBonusGivesTheDaysRewardOnce()
	{
		Player player = new Player();
		int coins = User.Corns;
		player.Run("click JMDailyBonusButton", "wait 1");
		Assert.Equal("Claim", Part("item1", "buttonText").GetComponent<UILabel>().text);
		Assert.Equal(0, Alpha("item2", "buttonText"));
		player.Run("click item1", "wait 1");
		Assert.Equal(coins + 50, User.Corns);
		Assert.Equal("+ 50", Player.Find<UILabel>("bonusAmount").text);
		Assert.Equal("PopWindowCoins", Player.Find<UISprite>("bonusIcon").spriteName);
		Assert.Equal(1, Alpha("item1", "claimed"));
		Assert.Equal(1, PlayerPrefs.GetInt("BonusItemStatusRecordPrefix1", 0));
		player.Run("click JMBonusFlashCloseButton", "click item1", "click item2", "wait 1");
		Assert.Equal(coins + 50, User.Corns);
		Assert.False(Open("bonusFlashWindowPrefab"));
		player.Run("click JMDailyBonusCloseButton", "wait 1");
		Assert.False(Open("dailyBonusWindowPrefab"));
		Player.NoErrors();

		// the same day after a restart: day 1 stays claimed, day 2 waits for tomorrow
		player = player.Restart();
		player.Run("click JMDailyBonusButton", "wait 1", "click item2", "wait 1");
		Assert.Equal(1, Alpha("item1", "claimed"));
		Assert.False(DailyBonusManager.GetInstance().HaveBonusItemCanCheck());
		Assert.Equal(coins + 50, User.Corns);
	}

	[Theory]
	[InlineData(6, "PopWindowDiamond", "+ 4")]
	[InlineData(8, "props2", "+ 1")]
	public void TheDayAfterAClaimTheNextDayIsOffered(int claimed, string icon, string amount)
	{
		Player player = ClaimedBefore(claimed, DateTime.Now.AddDays(-1));
		int diamonds = User.Diamonds, boost2 = Bottom.Boost2Num;
		player.Run("click JMDailyBonusButton", "wait 1");
		Assert.Equal("Claim", Part("item" + (claimed + 1), "buttonText").GetComponent<UILabel>().text);
		Assert.Equal(0, Alpha("item" + (claimed + 2), "buttonText"));
		player.Run("click item" + (claimed + 1), "wait 1");
		Assert.Equal(icon, Player.Find<UISprite>("bonusIcon").spriteName);
		Assert.Equal(amount, Player.Find<UILabel>("bonusAmount").text);
		Assert.Equal(diamonds + (claimed == 6 ? 4 : 0), User.Diamonds);
		Assert.Equal(boost2 + (claimed == 8 ? 1 : 0), Bottom.Boost2Num);
		Player.NoErrors();
	}

	[Fact]
	public void AMissedDayResetsTheCalendar()
	{
		Player player = ClaimedBefore(3, DateTime.Now.AddDays(-2));
		for (int d = 1; d <= 15; d++)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("BonusItemStatusRecordPrefix" + d, -1));
			Assert.Equal("", PlayerPrefs.GetString("BonusItemCheckTimePrefix" + d, null));
		}
		int coins = User.Corns;
		player.Run("click JMDailyBonusButton", "wait 1", "click item4", "click item1", "wait 1");
		Assert.Equal("+ 50", Player.Find<UILabel>("bonusAmount").text);
		Assert.Equal(coins + 50, User.Corns);
		Player.NoErrors();
	}

	[Fact]
	public void AfterTheFifteenthDayTheCalendarStartsOver()
	{
		Player player = ClaimedBefore(15, DateTime.Now.AddDays(-1));
		Assert.Equal(DailyBonusManager.BONUS_ITEM_STATUS_CAN_CHECK, DailyBonusManager.GetInstance().GetBonusItemStatus(1));
		Assert.Equal(DailyBonusManager.BONUS_ITEM_STATUS_UNCHECK, DailyBonusManager.GetInstance().GetBonusItemStatus(15));
		Player.NoErrors();
	}

	// ---- J13: the prize wheel ----

	// The slot under the pointer at angle z (degrees), as the wheel is painted: what it pays.
	static string Slot(float z)
	{
		float[] from = { 348, 321.6f, 285, 260, 223, 197, 163, 136, 100, 75, 38, 12 };
		string[] pays = { "diamonds 3", "boost1 1", "lives 3", "boost4 3", "lives 6", "coins 300", "lives 5", "boost2 1", "lives 1", "diamonds 8", "coins 200", "boost3 1" };
		int k = Array.FindIndex(from, f => z >= f);
		return pays[k < 0 ? 0 : k];
	}

	static int[] Wallet()
	{
		return new[] { User.Diamonds, User.Corns, LifeManager.GetInstance().CurrentLives, Bottom.Boost1Num, Bottom.Boost2Num, Bottom.Boost3Num, Bottom.Boost4Num };
	}

	static string Gained(int[] before)
	{
		string[] names = { "diamonds", "coins", "lives", "boost1", "boost2", "boost3", "boost4" };
		int[] after = Wallet();
		return string.Join(",", names.Select((n, i) => after[i] == before[i] ? null : n + " " + (after[i] - before[i])).Where(s => s != null));
	}

	static Transform Pointer { get { return Player.Find<UISprite>("_pointerSprite").transform; } }

	static void WaitForStop(Player player)
	{
		for (int s = 0; s < 16 && !Open("bonusFlashWindowPrefab"); s++) player.Run("wait 1");
	}

	[Fact]
	public void SpinCostsDiamondsAndPaysTheSlotUnderThePointer()
	{
		Player player = new Player();
		player.Run("click SpinIconButton", "wait 1");
		Assert.Equal("4", Part("SpinButton", "_buttonLabel").GetComponent<UILabel>().text);
		int[] before = Wallet();
		UnityEngine.Random.seed = 7;
		player.Run("click SpinButton");
		Assert.Equal(before[0] - SpinManager.SPIN_COST, User.Diamonds);
		player.Run("click SpinButton");
		Assert.Equal(before[0] - SpinManager.SPIN_COST, User.Diamonds);
		WaitForStop(player);
		string slot = Slot(Pointer.localRotation.eulerAngles.z);
		before[0] -= SpinManager.SPIN_COST;
		Assert.Equal(slot, Gained(before));
		Assert.Equal("+ " + slot.Split(' ')[1], Player.Find<UILabel>("bonusAmount").text);
		player.Run("click JMBonusFlashCloseButton", "click SpinWindowCloseButton", "wait 1");
		Assert.False(Open("miikWindowPrefab"));
		Player.NoErrors();
	}

	[Fact]
	public void SpinIsRefusedWhenDiamondsAreShort()
	{
		// the 30 diamonds of a new game spent on coins
		Player player = new Player();
		player.BuyCoins(6, 3);
		player.Run("click SpinIconButton", "wait 1", "click SpinButton", "wait 2");
		Assert.Equal(0, User.Diamonds);
		Assert.Equal(0, Pointer.localRotation.eulerAngles.z);
		Assert.True(Open("purchaseDiamondsWindowPrefab"));
		Assert.False(Open("bonusFlashWindowPrefab"));
		Player.NoErrors();
	}

	// The pointer set so that the spin (its speed drawn from a known seed, slowed as the wheel slows it) stops mid-slot.
	[Fact]
	public void ASlotPaysWhatItShows()
	{
		const float stop = 303f;
		Player player = new Player();
		player.Run("click SpinIconButton", "wait 1");
		UnityEngine.Random.seed = 11;
		float speed = UnityEngine.Random.Range(SpinButton.MIN_SPEED, SpinButton.MAX_SPEED), turn = 0;
		for (; speed > 0; speed -= SpinButton.ACC * Time.deltaTime) turn += speed * Time.deltaTime;
		Pointer.localRotation = Quaternion.Euler(0, 0, stop + turn % 360);
		int[] before = Wallet();
		before[0] -= SpinManager.SPIN_COST;
		UnityEngine.Random.seed = 11;
		player.Run("click SpinButton");
		WaitForStop(player);
		Assert.InRange(Pointer.localRotation.eulerAngles.z, stop - 2, stop + 2);
		Assert.Equal("lives 3", Gained(before));
		Assert.Equal("SettingLifeHeartSmall", Player.Find<UISprite>("bonusIcon").spriteName);
		Player.NoErrors();
	}

	// ---- J14: boosters ----

	static int StageMoves(int stage)
	{
		int[,] data = new int[32, 32];
		StageData.GetInstance().GetStageData(stage, ref data, out int mode, out int moves, out int types);
		return moves;
	}

	const string buy = "buyBoosterWindowPrefab(Clone)";

	static Player AtStage(int stage, int view, Player player = null)
	{
		player = player ?? new Player();
		User.Stage = stage;
		UIManager.GetInstance().ShowView(view);
		player.Run("wait 1");
		return player;
	}

	[Fact]
	public void ABoosterPickedBeforeAStageAddsItsMoves()
	{
		Player player = AtStage(16, 13);
		int diamonds = User.Diamonds;
		Assert.Equal("propsBoost1", Part("propsBoost1", "background").GetComponent<UISprite>().spriteName);
		Assert.Equal("BoostNum+", Part("propsBoost1", "numIcon").GetComponent<UISprite>().spriteName);
		player.Run("click propsBoost1", "wait 1");
		Assert.Equal("Add extra 6 moves for the current level.", Part(buy, "_descLabel").GetComponent<UILabel>().text);
		Assert.Equal("8", Part(buy, "_priceLabel").GetComponent<UILabel>().text);
		player.Run("click JMBuyBoosterBuyButton", "wait 1");
		Assert.Equal(diamonds - 8, User.Diamonds);
		Assert.False(Open("buyBoosterWindowPrefab"));
		Assert.Equal(1, Alpha("propsBoost1", "duihao"));
		player.Run("click propsBoost1", "wait 1");
		Assert.False(Open("buyBoosterWindowPrefab"));
		player.Run("click PlayGameButton", "wait 1.5");
		Assert.Equal(UIManager.VIEW_ID_GAMEBOARD, UIManager.GetInstance().CurrentView());
		Assert.Equal(StageMoves(16) + 5, StageManager.GetInstance().StageMoves);
		Player.NoErrors();
	}

	[Fact]
	public void PreStageBoostersAreLockedBelowTheirLevelAndRefusedWhenShort()
	{
		Player player = AtStage(3, 13);
		Assert.Equal("propsBoost1", Part("propsBoost1", "background").GetComponent<UISprite>().spriteName);
		Assert.Equal("propsLock", Part("propsBoost2", "background").GetComponent<UISprite>().spriteName);
		player.Run("click propsBoost2", "wait 1");
		Assert.False(Open("buyBoosterWindowPrefab"));

		// the hammers that booster 2 brings are sold once those of a new game are used; the coins it has are short of 500,
		// and 5 diamonds, once 25 are spent on coins, of 15
		AtStage(16, UIManager.VIEW_ID_GAMEBOARD, player).Run("wait 3");
		UseUpBoost1(player);
		AtStage(16, 13, player);
		int corns = User.Corns;
		player.Run("click propsBoost2", "wait 1", "click JMBuyBoosterBuyButton", "wait 1");
		Assert.Equal(corns, User.Corns);
		Assert.True(Open("purchaseCoinsWindowPrefab"));
		player.Run("click JMPurchaseCItemScript#5", "wait 0.5", "click JMBuyBoosterCloseButton", "click propsBoost3", "wait 1", "click JMBuyBoosterBuyButton", "wait 1");
		Assert.Equal(5, User.Diamonds);
		Assert.True(Open("purchaseDiamondsWindowPrefab"));
		Assert.Equal(0, Alpha("propsBoost3", "duihao"));
		Assert.False(JMBoosterPanel.GetInstance().IsBoostEnable(3));
		Player.NoErrors();
	}

	static GameCube CubeAt(int x, int y)
	{
		return Engine.Objects.Select(g => g.GetComponent(typeof(GameCube)) as GameCube)
			.First(c => c != null && c.gameObject.activeInHierarchy && !c.IsDestroying() && c.GetCOX() == x && c.GetCOY() == y);
	}

	// The hammers that a new game gives, each used on a fish.
	static void UseUpBoost1(Player player)
	{
		while (Bottom.Boost1Num > 0)
		{
			player.Run("click KingBoosterItemScript#1");
			GameHost.Click(CubeAt(0, 0).gameObject);
			player.Run("wait 2");
		}
	}

	[Fact]
	public void AnInStageBoosterIsBoughtThenUsedOnAFish()
	{
		Player player = AtStage(16, UIManager.VIEW_ID_GAMEBOARD);
		player.Run("wait 3");
		UseUpBoost1(player);
		int diamonds = User.Diamonds;
		player.Run("click KingBoosterItemScript#1", "wait 1");
		Assert.Equal("15", Player.Find<UILabel>("price-Label").text);
		player.Run("click BoostPurchaseWindowOKButton", "wait 2");
		Assert.Equal(diamonds - 15, User.Diamonds);
		Assert.Equal(3, Bottom.Boost1Num);
		Assert.Equal("3", Part("Boost1", "countLabel").GetComponent<UILabel>().text);
		player.Run("click KingBoosterItemScript#1");
		Assert.True(Bottom.Boost1Pressed);
		GameCube fish = CubeAt(0, 0);
		GameHost.Click(fish.gameObject);
		Assert.True(fish.IsDestroying());
		Assert.False(Bottom.Boost1Pressed);
		Assert.Equal(2, PlayerPrefs.GetInt(GameBottomBannerView.BOOST_RECORD_NAME_PREFIX + "1", -1));
		Player.NoErrors();
	}

	[Fact]
	public void InStageBoostersAreLockedBelowTheirLevelToggledAndRefusedWhenShort()
	{
		// 25 of the 30 diamonds spent on coins
		Player player = new Player();
		player.BuyCoins(5);
		AtStage(5, UIManager.VIEW_ID_GAMEBOARD, player);
		player.Run("wait 3", "click KingBoosterItemScript#2", "wait 1");
		Assert.Equal("propsLock", Player.Find<UISprite>("KingBoosterItemScript#2").spriteName);
		Assert.Equal("New boost will unlock at level 7", Player.Find<UILabel>("Message-Label").text);
		Assert.False(Bottom.Boost2Pressed);

		UseUpBoost1(player);
		player.Run("click KingBoosterItemScript#1", "wait 1", "click BoostPurchaseWindowOKButton", "wait 2");
		Assert.Equal(5, User.Diamonds);
		Assert.Equal(0, Bottom.Boost1Num);
		Assert.True(Open("purchaseDiamondsWindowPrefab"));

		AtStage(16, UIManager.VIEW_ID_GAMEBOARD, player).Run("wait 3", "click KingBoosterItemScript#3");
		Assert.True(Bottom.Boost3Pressed);
		player.Run("click KingBoosterItemScript#3");
		Assert.False(Bottom.Boost3Pressed);
		Assert.Equal(3, Bottom.Boost3Num);
		Player.NoErrors();
	}
}
