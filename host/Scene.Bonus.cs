// The daily bonus, the prize wheel and the boosters: the map's bonus and wheel buttons, the popups' contents (the bonus
// calendar's 15 days, the wheel, the booster windows), the stage preview's booster picks and the board's booster buttons.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	static partial void PlaceBonus(Dictionary<string, string> places, HashSet<string> notStandalone)
	{
		places["JMDailyBonusButton"] = places["SpinIconButton"] = "MapView";
		// the boost choice screen (view 4): the boosters' switches, their total price and the start button
		places["BoostPanel"] = places["SwitchClick"] = places["NewGameButton"] = "BoostView";
		places["JMBoosterPanel"] = "MapView/MainView/stageViewObj";
		notStandalone.UnionWith(new[] { "JMDailyBonusItemScript", "JMDailyBonusClaimButton", "JMDailyBonusCloseButton", "JMBonusFlashCloseButton",
			"SpinButton", "SpinWindowCloseButton", "SpinWindowTimeLabel", "JMBoosterItemScript", "JMBuyBoosterBuyButton", "JMBuyBoosterCloseButton",
			"JMBoosterUnlockCloseButton", "BoostPurchaseWindowOKButton", "BoostPurchaseWindowCloseButton", "BuyBoosterButton", "BuyBoosterWindowClose",
			"GameBottomBannerView", "KingBoosterItemScript" });
	}

	static partial void BuildBonus()
	{
		// the calendar: day n is the item "item<n>" (JMDailyBonusItemScript reads n off its name from the 5th letter)
		GameObject daily = Prefab("dailyBonusWindowPrefab");
		for (int n = 1; n <= 15; n++)
			At(Item(At(daily, "bonusPanel", "UIPanel"), "item" + n, typeof(JMDailyBonusItemScript)), "buttonBg", "JMDailyBonusClaimButton");
		Popup(daily, "JMDailyBonusCloseButton");
		Popup(Prefab("bonusFlashWindowPrefab"), "JMBonusFlashCloseButton");

		// the wheel: its label on the map's wheel button, and the window with the spin button (and its pointer)
		Get<SpinManager>()._iconButtonLabel = At(Objects[typeof(SpinIconButton)], "timeLabel", "UILabel").GetComponent(typeof(UILabel)) as UILabel;
		Popup(Prefab("miikWindowPrefab"), "SpinButton", "SpinWindowCloseButton", "SpinWindowTimeLabel");

		// the stage preview's four booster picks, "propsBoost<i>"
		JMBoosterPanel panel = Get<JMBoosterPanel>();
		JMBoosterItemScript[] picks = new JMBoosterItemScript[4];
		for (int i = 1; i <= 4; i++)
		{
			picks[i - 1] = Item(panel.gameObject, "propsBoost" + i, typeof(JMBoosterItemScript)).GetComponent(typeof(JMBoosterItemScript)) as JMBoosterItemScript;
			picks[i - 1].bIndex = i;
		}
		panel.booster1Script = picks[0]; panel.booster2Script = picks[1]; panel.booster3Script = picks[2]; panel.booster4Script = picks[3];
		GameObject buy = Prefab("buyBoosterWindowPrefab");
		(Item(buy, "JMBuyBoosterBuyButton", typeof(JMBuyBoosterBuyButton)).GetComponent(typeof(JMBuyBoosterBuyButton)) as JMBuyBoosterBuyButton).bWindow =
			buy.GetComponent(typeof(JMBuyBoosterWindow)) as JMBuyBoosterWindow;
		Popup(buy, "JMBuyBoosterCloseButton");
		Popup(Prefab("boostUnlockMessagePrefab"), "JMBoosterUnlockCloseButton");
		Popup(Prefab("boostPurchasePrefab"), "BoostPurchaseWindowOKButton", "BoostPurchaseWindowCloseButton");
		Popup(Prefab("purchaseBoosterWindowPrefab"), "BuyBoosterButton", "BuyBoosterWindowClose");
		At(Prefab("boostTrainingPrefab"), "cObjs/message", "UILabel");
		Engine.MakeAsset(Prefab("boostTrainingPrefab"));
		// a bought booster flies to its button ("GameObject.Instantiate (boosterBulletPrefab)" is not read as a prefab slot)
		GameObject bullet = At(Prefab("boosterBulletPrefab"), "", "BoosterBulletScript");
		Lay(bullet, "BoosterBulletScript");
		Engine.MakeAsset(bullet);

		Get<GameBottomBannerView>().boosterBulletPrefab = bullet;
	}
}
