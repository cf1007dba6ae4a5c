// The board's part of the scene: the board's HUD in the board view, the in-stage booster items, the pause and boss-choice
// popups' buttons, and the board's inspector values.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	static partial void PlaceBoard(Dictionary<string, string> places, HashSet<string> notStandalone)
	{
		// the banners hang from the top of the screen (their show and hide heights are below it)
		places["GameTopBannerView"] = "BoardView/TopAnchor";
		foreach (string hud in new[] { "PauseButton", "StageMovesLabel", "GameScore",
			"ComboLabel", "ScoreFactorLabel", "ChuiButton", "HintButton", "RefreshButton", "ChuiScript", "CurrentStageLabel" })
			places[hud] = "BoardView";
		notStandalone.UnionWith(new[] { "GameBottomBannerView", "KingBoosterItemScript", "PauseResumeButton", "PauseRestartButton", "PauseBackButton",
			"JMBossSelectorPlayButton", "JMBossSelectorCloseButton", "OutMovesCloseButton", "StageFailedCloseButton" });
	}

	static partial void BuildBoard()
	{
		// GameCubeBackground reads its cell off its position in tiles of 80
		GameEngine engine = Get<GameEngine>();
		engine.tileWidth = engine.tileHeight = 80;
		// the count of the fish dragged for a colour-sequence goal shows only during the drag (GameEngine hides it after)
		(At(engine.gameObject, "BackgroundPanel/NOTLabel", "UILabel").GetComponent(typeof(UILabel)) as UILabel).alpha = 0;

		// the five in-stage boosters, each with its count label and badge; made before the banner, which reads them in its Start
		GameObject board = Root.transform.FindChild("BoardView").gameObject;
		KingBoosterItemScript[] boosters = new KingBoosterItemScript[5];
		GameObject[] slots = new GameObject[5];
		for (int i = 1; i <= 5; i++)
		{
			slots[i - 1] = At(board, "Boost" + i, null);
			At(slots[i - 1], "countLabel", "UILabel");
			At(slots[i - 1], "Sprite (BoostNumBg)", "UISprite");
			boosters[i - 1] = Item(slots[i - 1], "KingBoosterItemScript", typeof(KingBoosterItemScript)).GetComponent(typeof(KingBoosterItemScript)) as KingBoosterItemScript;
			boosters[i - 1].boosterIndex = i;
			At(boosters[i - 1].gameObject, "", "UISprite");
		}
		GameObject top = board.transform.FindChild("TopAnchor").gameObject;
		top.transform.localPosition = new Vector3(0, 480, 0);
		GameObject bottom = Item(top, "GameBottomBannerView", typeof(GameBottomBannerView));
		foreach (GameObject slot in slots)
		{
			slot.transform.parent = bottom.transform;
			slot.transform.localPosition = Vector3.zero;
		}
		Objects[typeof(GameBottomBannerView)] = bottom;
		Get<GameBottomBannerView>().boosterScripts = boosters;

		// a GameCube field on a prefab is a piece met while playing, not a child of the prefab
		foreach (string slot in new[] { "cubePrefab", "props3PowerPrefab", "props4PowerPrefab" })
			foreach (string field in new[] { "LastEggScript", "cubeScript" })
				if (Prefab(slot).transform.FindChild(field) is Transform child) { child.parent = null; Engine.MakeAsset(child.gameObject); }
		(Prefab("cubePrefab").GetComponent(typeof(GameCube)) as GameCube).LastEggScript = null;
		foreach (string slot in new[] { "props3PowerPrefab", "props4PowerPrefab" })
			foreach (Component c in Prefab(slot).GetComponents(typeof(Component)))
				if (c.GetType().GetField("cubeScript") is System.Reflection.FieldInfo f) f.SetValue(c, null);

		// the popups' buttons
		MessageWindow window = Get<MessageWindow>();
		Popup(window.pauseWindowPrefab = Prefab("pauseWindowPrefab"), "PauseResumeButton", "PauseRestartButton", "PauseBackButton");
		GameObject boss = window.bossStageSelectorWindowPrefab = Prefab("bossStageSelectorWindowPrefab");
		Popup(boss, "JMBossSelectorCloseButton");
		for (int i = 1; i <= 3; i++)
		{
			JMBossSelectorPlayButton play = Item(boss, "JMBossSelectorPlayButton", typeof(JMBossSelectorPlayButton)).GetComponent(typeof(JMBossSelectorPlayButton)) as JMBossSelectorPlayButton;
			play.buttonIndex = i;
			play._priceLabel = At(play.gameObject, "PriceLabel", "UILabel").GetComponent(typeof(UILabel)) as UILabel;
		}
		Engine.MakeAsset(boss);
		Popup(window.OutMovesWindowPrefab = Prefab("OutMovesWindowPrefab"), "OutMovesCloseButton");
		Popup(window.stageFailedWindowPrefab = Prefab("stageFailedWindowPrefab"), "StageFailedCloseButton");
	}
}
