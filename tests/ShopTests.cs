using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// A game whose lives were left at `lives`, the last one counted `minutesAgo` (real time).
	static Player WithLives(int lives, double minutesAgo)
	{
		Player player = new Player();
		PlayerPrefs.SetInt(LifeManager.CURRENT_LIVES_RECORD, lives);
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
		Player player = new Player();
		User.AddDiamonds(20);
		player.Run("click PurchaseLifeButto", "wait 0.5", "click JMIncreaseMaxLive", "wait 0.1");
		Assert.Equal(10, Lives.MaxLives);
		Assert.Equal(10, Lives.CurrentLives);
		Assert.Equal(0, User.Diamonds);
		Assert.Equal("10", Text("CurrentLivesLabel"));
		Player.NoErrors();
		player.Restart().Run("wait 0.1");
		Assert.Equal(10, Lives.MaxLives);
	}

	[Fact]
	public void LifeShopSendsToTheDiamondShopWhenDiamondsAreShort()
	{
		Player player = WithLives(1, 0);
		User.UseDiamonds(25);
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
		MessageWindow.GetInstance().ShowLimitOfferWindow();
		player.Run("wait 0.5");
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
		MessageWindow.GetInstance().ShowLimitOfferWindow();
		player.Run("wait 0.5");
		GoogleIAB.TestCompletePurchase("fb_dpackl");
		player.Run("wait 0.5");
		Assert.Equal(30 + 10 + 50, User.Diamonds);
		Assert.Equal(200 + 500, User.Corns);
		Assert.Equal(5 + 5 + 5, Lives.CurrentLives);
		Assert.False(Open("JMPurchaseLimitOfferButton"));
		Assert.False(LimitTimeProductManager.GetInstance().IsOfferEnable());
		MessageWindow.GetInstance().ShowLimitOfferWindow();
		player.Run("wait 0.5");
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
		MessageWindow.GetInstance().ShowLimitOfferWindow();
		player.Run("wait 0.5");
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
	public void ACoinPackIsRefusedOneDiamondShortAndSendsToTheDiamondShop()
	{
		Player player = new Player();
		User.Diamonds = 499;
		int corns = User.Corns;
		player.Run("click JMPurchaseCoinsButton", "wait 0.5", "click JMPurchaseCItemScript#1", "wait 0.5");
		Assert.Equal(499, User.Diamonds);
		Assert.Equal(corns, User.Corns);
		Assert.True(Open("JMPurchaseDiamondCloseButton"));
		Player.NoErrors();
	}
}
