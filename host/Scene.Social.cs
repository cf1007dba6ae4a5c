// Settings, Facebook, leaderboards, more apps, the rate prompt, the feedback mail, navigation and the road block: the popups'
// buttons inside their MessageWindow prefabs, the screens' scripts below their view roots, the side menu and the road block items.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	// The buttons that live inside each popup prefab of MessageWindow.
	static readonly (string slot, Type[] buttons)[] popups = {
		("settingWindowPrefab", new[] { typeof(JMSettingFacebookConnectButton), typeof(JMSettingWindowFacebookNameLabel), typeof(JMEmailButton), typeof(JMSettingCloseButton) }),
		("emailWindowPrefab", new[] { typeof(JMEmailPurchaseIssueButton), typeof(JMEmailReportBugButton), typeof(JMEmailSuggestionButton), typeof(JMEmailCloseButton) }),
		("reviewWindowPrefab", new[] { typeof(ReviewWindowLaterButton), typeof(ReviewWindowNeverButton) }),
		("fMessageWindowPrefab", new[] { typeof(JMMessageCloseButton) }),
		("friendAppRequestWindowPrefab", new[] { typeof(FriendAppRequestOKButton), typeof(FriendAppRequestNOButton) }),
		("messageWindowPrefab", new[] { typeof(MessageOKButton), typeof(MessageNOButton) }) };

	static partial void PlaceSocial(Dictionary<string, string> places, HashSet<string> notStandalone)
	{
		foreach ((string slot, Type[] buttons) in popups)
			foreach (Type t in buttons) notStandalone.Add(t.Name);
		notStandalone.Add("MuteButtonClick");
		notStandalone.Add("RoadBlockItemClick");
		places["AboutBackButton"] = places["GameTitle"] = "AboutView";
		places["StoreBackButton"] = "ShopView";
		places["GlobalLeaderBoardPanel"] = "GlobalScoresView";
		places["MoreAppItemClick"] = "MoreAppsView";
		places["GameOverLeaderPanel"] = "GameOverScoresView";
	}

	static partial void BuildSocial()
	{
		foreach ((string slot, Type[] buttons) in popups)
		{
			Popup(Prefab(slot), Array.ConvertAll(buttons, t => t.Name));
		}
		// the side menu: music and sound toggles, the settings window and the messages, slid out by SettingButton
		Item(Root, "MuteMusicButton", typeof(MuteButtonClick)).GetComponent<MuteButtonClick>()._forMusic = true;
		Item(Root, "MuteSoundButton", typeof(MuteButtonClick));
		List<UISprite> menu = new List<UISprite>();
		foreach (string name in new[] { "MuteMusicButton", "MuteSoundButton", "JMFacebookButton", "JMMessageButton" })
			menu.Add(At(Root, name, "UISprite").GetComponent<UISprite>());
		Get<SettingButton>().buttons = menu.ToArray();
		// the legacy options panel's checkboxes and the legacy leaderboard's loading panel beside it
		foreach (string box in new[] { "MagicEffectCheckbox", "BGMCheckbox", "SECheckbox" }) At(Objects[typeof(OptionsPanel)], box, "UICheckbox");
		At(Objects[typeof(LeaderBoardPanel)].transform.parent.gameObject, "Loading-Panel", "UIPanel");
		GameObject blocks = Objects[typeof(RoadBlockManager)];
		for (int i = 1; i <= 2; i++) Item(blocks, "RoadBlockItemClick", typeof(RoadBlockItemClick)).GetComponent<RoadBlockItemClick>()._blockIndex = i;
	}
}
