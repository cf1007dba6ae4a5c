// The shops: the popups for lives, diamond packs (billing), coins for diamonds and the special offers, each with its
// buttons; the packs' items are named PurchaseItem<k>, which their scripts read as the pack number.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	static readonly string[] shopPopupScripts = { "JMPurchaseWindow", "JMPurchaseDiamondWindow", "JMPurchaseCoinsItemScript",
		"JMPurchaseBuyButton", "JMPurchaseDiamondCloseButton", "JMPurchaseCoinsWindow", "JMPurchaseCItemScript", "JMPurchaseCBuyButton",
		"JMPurchaseCoinsCloseButton", "JMPurchaseLifeRefillButton", "JMIncreaseMaxLive", "PurchaseLifeClose", "JMFirstPurchaseBuyButton",
		"JMFirstPurchaseCloseButton", "JMChristmasPurchaseCloseButton", "JMFirstPurchaseSplashCloseButton", "JMPurchaseLimitOfferButton",
		"JMLimitOfferCloseButton", "MessageOKButton" };

	static partial void PlaceShops(Dictionary<string, string> places, HashSet<string> notStandalone)
	{
		notStandalone.UnionWith(shopPopupScripts);
	}

	static partial void BuildShops()
	{
		MessageWindow window = Get<MessageWindow>();
		GameObject diamonds = window.purchaseDiamondsWindowPrefab = Prefab("purchaseDiamondsWindowPrefab");
		JMPurchaseWindow packs = At(diamonds, "", "JMPurchaseWindow").GetComponent(typeof(JMPurchaseWindow)) as JMPurchaseWindow;
		At(diamonds, "", "JMPurchaseDiamondWindow");
		packs.itemScripts = ShopItems<JMPurchaseCoinsItemScript>(diamonds, 2);
		Popup(diamonds, "JMPurchaseBuyButton", "JMPurchaseDiamondCloseButton");
		(diamonds.transform.FindChild("JMPurchaseBuyButton").GetComponent(typeof(JMPurchaseBuyButton)) as JMPurchaseBuyButton).purchaseWindow = packs;

		GameObject coins = window.purchaseCoinsWindowPrefab = Prefab("purchaseCoinsWindowPrefab");
		JMPurchaseCoinsWindow exchange = At(coins, "", "JMPurchaseCoinsWindow").GetComponent(typeof(JMPurchaseCoinsWindow)) as JMPurchaseCoinsWindow;
		exchange.itemScripts = ShopItems<JMPurchaseCItemScript>(coins, 1);
		Popup(coins, "JMPurchaseCBuyButton", "JMPurchaseCoinsCloseButton");
		(coins.transform.FindChild("JMPurchaseCBuyButton").GetComponent(typeof(JMPurchaseCBuyButton)) as JMPurchaseCBuyButton).purchaseWindow = exchange;

		Popup(window.lifePurchaseWindowPrefab = Prefab("lifePurchaseWindowPrefab"), "JMPurchaseLifeRefillButton", "JMIncreaseMaxLive", "PurchaseLifeClose");
		Popup(window.firstPurchaseWindowPrefab = Prefab("firstPurchaseWindowPrefab"), "JMFirstPurchaseBuyButton", "JMFirstPurchaseCloseButton");
		Popup(window.christmasPurchaseWindowPrefab = Prefab("christmasPurchaseWindowPrefab"), "JMFirstPurchaseBuyButton", "JMChristmasPurchaseCloseButton");
		Popup(window.firstPurchaseFlashWindowPrefab = Prefab("firstPurchaseFlashWindowPrefab"), "JMFirstPurchaseSplashCloseButton");
		Popup(window.christmasPurchaseFlashWindowPrefab = Prefab("christmasPurchaseFlashWindowPrefab"), "JMFirstPurchaseSplashCloseButton");
		Popup(window.limitOfferWindowPrefab = Prefab("limitOfferWindowPrefab"), "JMPurchaseLimitOfferButton", "JMLimitOfferCloseButton");
		Popup(window.warningWindowPrefab = Prefab("warningWindowPrefab"), "MessageOKButton");
		// the offer buttons that JMColumButton switches: the first-purchase offer until the player has paid, then the Christmas offer
		Get<JMColumButton>().button3Obj = Objects[typeof(JMFirstPurchaseButton)];
		Get<JMColumButton>().button4Obj = Objects[typeof(JMChristmasPurchaseButton)];
	}

	// Six items PurchaseItem<first>.., each holding the item's button; the window reads them in this order.
	static T[] ShopItems<T>(GameObject window, int first) where T : Component
	{
		T[] items = new T[6];
		for (int i = 0; i < 6; i++)
			items[i] = Item(At(window, "PurchaseItem" + (first + i), null), typeof(T).Name, typeof(T)).GetComponent(typeof(T)) as T;
		return items;
	}
}
