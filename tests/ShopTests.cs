using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// A game whose lives were spent down to `lives` (Play takes one, and the pause's restart, back to the preview, one), the
	// last one counted `minutesAgo` (real time).
	static Player WithLives(int lives, double minutesAgo)
	{
		Player player = new Player();
		player.Run("click Stage1", "wait 1");
		for (bool board = false; Lives.CurrentLives > lives; board = !board)
			player.Run(board ? new[] { "click PauseButton", "wait 1", "click PauseRestartButton", "wait 1" } : new[] { "click PlayGameButton", "wait 4" });
		PlayerPrefs.SetString(LifeManager.LAST_LIFE_TIME_RECORD, DateTime.Now.AddMinutes(-minutesAgo).ToString());
		return player.Restart();
	}

	static string Text(string name) { return Player.Find<UILabel>(name).text; }

	static bool Open(string button) { return GameHost.FindActive(button) != null; }

	static string Warning() { return Text("Message-Label"); }

	static LifeManager Lives { get { return LifeManager.GetInstance(); } }

	static UserManager User { get { return UserManager.GetInstance(); } }

	// The skus that reached the billing stand-in, which answered each unpaid.
	static List<string> Unpaid(Player player, params string[] commands)
	{
		List<string> failed = new List<string>();
		Action<string> record = error => failed.Add(error.Split(' ')[2]);
		GoogleIABManager.purchaseFailedEvent += record;
		try { player.Run(commands); }
		finally { GoogleIABManager.purchaseFailedEvent -= record; }
		return failed;
	}

	// J7
	[Fact]
	public void LivesComeBackOverTimeWithACountdownToTheNext()
	{
		Player player = WithLives(2, 61);
		player.Run("wait 0.1");
		Assert.Equal(4, Lives.CurrentLives);
		Assert.Equal("4", Text("CurrentLivesLabel"));
		Assert.Matches(@"^(28:5\d|29:00)$", Text("CurrentLifeAddTimeLabel"));
		Player.NoErrors();
	}

	[Fact]
	public void LivesAreRefilledForTenDiamonds()
	{
		Player player = WithLives(1, 0);
		player.Run("click PurchaseLifeButto", "wait 0.5", "click JMPurchaseLifeRefillButton", "wait 0.1");
		Assert.Equal(5, Lives.CurrentLives);
		Assert.Equal(20, User.Diamonds);
		Assert.Equal("Life refilled. Have fun!", Warning());
		Assert.False(Open("JMPurchaseLifeRefillButton"));
		Assert.Equal("FULL", Text("CurrentLifeAddTimeLabel"));
		Player.NoErrors();
	}

	[Fact]
	public void MaxLivesAreRaisedByFiveForFiftyDiamondsAndKept()
	{
		// a first pack paid: 88 diamonds, and 10 lives at most
		Player player = new Player();
		player.Run("click JMPurchaseDiamondButton", "wait 0.5");
		GoogleIAB.TestCompletePurchase("fb_dpack1");
		player.Run("wait 0.5", "click PurchaseLifeButto", "wait 0.5", "click JMIncreaseMaxLive", "wait 0.1");
		Assert.Equal(15, Lives.MaxLives);
		Assert.Equal(15, Lives.CurrentLives);
		Assert.Equal(38, User.Diamonds);
		Assert.Equal("15", Text("CurrentLivesLabel"));
		Player.NoErrors();
		player.Restart().Run("wait 0.1");
		Assert.Equal(15, Lives.MaxLives);
	}

	[Fact]
	public void LifeShopSendsToTheDiamondShopWhenDiamondsAreShort()
	{
		Player player = WithLives(1, 0);
		// 25 of the 30 diamonds spent on coins
		player.BuyCoins(5);
		player.Run("click PurchaseLifeButto", "wait 0.5", "click JMPurchaseLifeRefillButton", "wait 0.5");
		Assert.True(Open("JMPurchaseDiamondCloseButton"));
		Assert.False(Open("JMPurchaseLifeRefillButton"));
		player.Run("click JMPurchaseDiamondCloseButton", "click PurchaseLifeButto", "wait 0.5", "click JMIncreaseMaxLive", "wait 0.5");
		Assert.True(Open("JMPurchaseDiamondCloseButton"));
		Assert.Equal(1, Lives.CurrentLives);
		Assert.Equal(5, Lives.MaxLives);
		Assert.Equal(5, User.Diamonds);
		Player.NoErrors();
	}

	[Fact]
	public void LivesRegainedStopAtTheMaximumAndAFullRefillCostsNothing()
	{
		Player player = WithLives(1, 600);
		player.Run("wait 0.1");
		Assert.Equal(5, Lives.CurrentLives);
		Assert.Equal("FULL", Text("CurrentLifeAddTimeLabel"));
		player.Run("click PurchaseLifeButto", "wait 0.5", "click JMPurchaseLifeRefillButton");
		Assert.Equal(30, User.Diamonds);
		Assert.True(Open("JMPurchaseLifeRefillButton"));
		Player.NoErrors();
	}

	// J8
	[Fact]
	public void ADiamondPackReachesBillingWhichAnswersUnpaid()
	{
		Player player = new Player();
		player.Run("click JMPurchaseDiamondButton", "wait 0.5");
		Assert.Equal(new[] { "fb_dpack6" }, Unpaid(player, "click JMPurchaseCoinsItemScript#1"));
		Assert.Equal("Purchase failed! Try it later!", Warning());
		Assert.Equal(30, User.Diamonds);
		Assert.False(User.AdDisabled);
		Assert.True(AdBannerManager.WillDisplayAD());
		Assert.Equal(0, GameEngine.GetInstance().PurchaseTotalTimes);
		Player.NoErrors();
	}

	[Fact]
	public void APaidPackAddsDiamondsRemovesAdsAndOnlyTheFirstGivesTheBonus()
	{
		Player player = new Player();
		player.Run("click JMPurchaseDiamondButton", "wait 0.5");
		GoogleIAB.TestCompletePurchase("fb_dpack1");
		player.Run("wait 0.5");
		Assert.Equal(30 + 8 + 50, User.Diamonds);
		Assert.True(User.AdDisabled);
		Assert.False(AdBannerManager.WillDisplayAD());
		Assert.Equal(10, Lives.MaxLives);
		Assert.False(Open("JMPurchaseDiamondCloseButton"));
		// paid: the Christmas offer takes the first-purchase offer's place, and its buy button leads to the packs
		Assert.False(Open("JMFirstPurchaseButton"));
		player.Run("click JMFirstPurchaseSplashCloseButton", "click JMChristmasPurchaseButton", "wait 0.5");
		Assert.True(Open("JMChristmasPurchaseCloseButton"));
		player.Run("click JMChristmasPurchaseCloseButton");
		Assert.False(Open("JMChristmasPurchaseCloseButton"));
		player.Run("click JMChristmasPurchaseButton", "wait 0.5", "click JMFirstPurchaseBuyButton", "wait 0.5");
		GoogleIAB.TestCompletePurchase("fb_dpack2");
		player.Run("wait 0.1");
		Assert.Equal(88 + 42, User.Diamonds);
		Assert.Equal(10, Lives.MaxLives);
		Assert.Equal(2, GameEngine.GetInstance().PurchaseTotalTimes);
		Assert.Equal("Purchase succeed. Have fun!!", Warning());
		Assert.False(Open("JMFirstPurchaseSplashCloseButton"));
		Player.NoErrors();
		player.Restart().Run("wait 0.1");
		Assert.False(AdBannerManager.WillDisplayAD());
		Assert.Equal(130, User.Diamonds);
	}

	// Next on the clear screen of stage 1, won by playing, with the day's bonus claimed: where the limited offer is shown.
	static void NextAfterAWin(Player player)
	{
		if (DailyBonusManager.GetInstance().HaveBonusItemCanCheck())
			player.Run("click JMDailyBonusButton", "wait 1", "click item1", "wait 1", "click JMBonusFlashCloseButton", "click JMDailyBonusCloseButton", "wait 1");
		MapTests.Win(player, 1);
		player.Run("click StageNextButton", "wait 1");
	}

	// J9
	[Fact]
	public void OfferWindowsOpenCloseAndTheirBuyButtonsLeadToBilling()
	{
		Player player = new Player();
		Assert.False(Open("JMChristmasPurchaseButton"));
		player.Run("click JMFirstPurchaseButton", "wait 0.5");
		Assert.True(Open("JMFirstPurchaseCloseButton"));
		player.Run("click JMFirstPurchaseCloseButton", "wait 0.5");
		Assert.False(Open("JMFirstPurchaseCloseButton"));
		player.Run("click JMFirstPurchaseButton", "wait 0.5", "click JMFirstPurchaseBuyButton", "wait 0.5");
		Assert.False(Open("JMFirstPurchaseBuyButton"));
		Assert.Equal(new[] { "fb_dpack1" }, Unpaid(player, "click JMPurchaseCoinsItemScript#6"));
		player.Run("click MessageOKButton", "click JMPurchaseDiamondCloseButton");
		NextAfterAWin(player);
		Assert.Equal(new[] { "fb_dpackl" }, Unpaid(player, "click JMPurchaseLimitOfferButton"));
		Assert.Equal("Purchase failed! Try it later!", Warning());
		Assert.True(Open("JMPurchaseLimitOfferButton"));
		Assert.Equal(30, User.Diamonds);
		player.Run("click JMLimitOfferCloseButton");
		Assert.False(Open("JMPurchaseLimitOfferButton"));
		Player.NoErrors();
	}

	[Fact]
	public void APaidLimitedOfferGivesItsBundleClosesAndIsNotOfferedAgain()
	{
		Player player = new Player();
		NextAfterAWin(player);
		Assert.True(Open("JMPurchaseLimitOfferButton"));
		int corns = User.Corns;
		GoogleIAB.TestCompletePurchase("fb_dpackl");
		player.Run("wait 0.5");
		Assert.Equal(30 + 10 + 50, User.Diamonds);
		Assert.Equal(corns + 500, User.Corns);
		Assert.Equal(5 + 5 + 5, Lives.CurrentLives);
		Assert.False(Open("JMPurchaseLimitOfferButton"));
		player = player.Restart();
		NextAfterAWin(player);
		Assert.False(Open("JMPurchaseLimitOfferButton"));
		Player.NoErrors();
	}

	[Fact]
	public void TheLimitedOfferEndsTwoDaysAfterItWasFirstShown()
	{
		Player player = new Player();
		PlayerPrefs.SetString(LimitTimeProductManager.OFFER_START_TIME_RECORD, DateTime.Now.AddHours(-47).ToString());
		Assert.True(LimitTimeProductManager.GetInstance().IsOfferEnable());
		PlayerPrefs.SetString(LimitTimeProductManager.OFFER_START_TIME_RECORD, DateTime.Now.AddHours(-49).ToString());
		NextAfterAWin(player);
		Assert.False(Open("JMPurchaseLimitOfferButton"));
		Player.NoErrors();
	}

	// J10
	[Fact]
	public void CoinsAreBoughtWithDiamonds()
	{
		Player player = new Player();
		player.Run("click JMPurchaseCoinsButton", "wait 0.5", "click JMPurchaseCItemScript#6", "wait 0.1");
		Assert.Equal(800, User.Corns);
		Assert.Equal(20, User.Diamonds);
		Assert.Equal("800", Text("CornsLabel"));
		Assert.Equal("Buy coins succeed. Have fun!!", Warning());
		Assert.False(Open("JMPurchaseCItemScript"));
		Player.NoErrors();
	}

	[Fact]
	public void ACoinPackIsBoughtWithTheLastDiamondsThenRefusedAndSendsToTheDiamondShop()
	{
		Player player = new Player();
		player.BuyCoins(6, 3);
		Assert.Equal(0, User.Diamonds);
		int corns = User.Corns;
		player.BuyCoins(6);
		Assert.Equal(0, User.Diamonds);
		Assert.Equal(corns, User.Corns);
		Assert.True(Open("JMPurchaseDiamondCloseButton"));
		Player.NoErrors();
	}
}
