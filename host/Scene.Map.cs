// The map and the stage flow: the world map with its 300 stages, the player's avatar and the fog; the stage preview and the
// stage-clear screen that slide over the map (MainView), and the map's own labels.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	const int StageGap = 77, CloudGap = 430;

	static partial void PlaceMap(Dictionary<string, string> places, HashSet<string> notStandalone)
	{
		places["MainView"] = "MapView";
		foreach (string s in new[] { "StageDescPanel", "StageTargetObj", "PlayGameButton", "StageDescribeCloseButton", "JMBoosterPanel", "FacebookLeaderboardPannel" })
			places[s] = "MapView/MainView/stageViewObj";
		foreach (string s in new[] { "StagePassPanel", "StageNextButton", "StageReplayButton", "StagePassHomeButtonScript" })
			places[s] = "MapView/MainView/stagePassObj";
		foreach (string s in new[] { "CurrentLivesLabel", "CurrentLifeAddTimeLabel", "CornsLabel" })
			places[s] = "MapView/MainView/topObjs";
		foreach (string s in new[] { "CowScript", "SheepScript", "WaterFlowScript", "FishJumpScript" })
			places[s] = "MapView";
		// the map is built below; the paged stage grid is not in this scene
		foreach (string s in new[] { "MapPanel", "StageClickScript", "FacebookPlayer", "FishBirthPoint", "CrabManager", "JellyFishManager", "StageVectorClickScript",
			"StageTargetBannerText", "StageTargetGatherObj", "StageTargetBannerClickScript", "JMTrainingWindowBlankClick" })
			notStandalone.Add(s);
	}

	static partial void BuildMap()
	{
		// the map's contents are made before the map, so that they Start before MapPanel.Start walks them
		GameObject temp = new GameObject("AAATempO");
		for (int i = 1; i <= MapPanel.STAGE_NUM; i++)
		{
			GameObject stage = Child(temp, "Stage" + i);
			stage.transform.localPosition = new Vector3(i % 2 == 0 ? 80 : -80, StageGap * (i - 1), 0);
			(At(stage, "stageBg", "UISprite").GetComponent(typeof(UISprite)) as UISprite).spriteName = "StageOn";
			At(stage, "stageLabel", "UILabel");
			stage.AddComponent(typeof(StageClickScript));
		}
		Objects[typeof(FacebookPlayer)] = Item(temp, "Player-Obj", typeof(FacebookPlayer));
		for (int i = 1; i <= 54; i++)
			At(temp, "map-Musk/muskCloud" + i, "UISprite").transform.localPosition = new Vector3(0, CloudGap * i, 0);
		GameObject map = Objects[typeof(MapPanel)] = Child(At(Root, "MapView", null), "MapPanel");
		temp.transform.parent = map.transform;
		map.AddComponent(typeof(MapPanel));
		Lay(map, "MapPanel");
		Objects[typeof(CrabManager)] = Item(temp, "CrabManager", typeof(CrabManager));
		Objects[typeof(FishBirthPoint)] = Item(At(map, "fishManager", null), "FishBirthPoint", typeof(FishBirthPoint));
		// the jellyfish copy one of the map's own, which is not the fish prefab of the same field name
		JellyFishManager jelly = (Objects[typeof(JellyFishManager)] = Item(map, "JellyFishManager", typeof(JellyFishManager))).GetComponent(typeof(JellyFishManager)) as JellyFishManager;
		jelly.baseObj = Child(jelly.gameObject, "jellyFish");
		At(jelly.baseObj, "fish", "UISprite");

		MainView main = Get<MainView>();
		main.stageViewObj = At(main.gameObject, "stageViewObj", null);
		main.stagePassObj = At(main.gameObject, "stagePassObj", null);
		// each goal's label sits in its goal's object, which StageTargetObj moves away when the goal is not the stage's
		StageTargetObj target = Get<StageTargetObj>();
		foreach (System.Reflection.FieldInfo f in typeof(StageTargetObj).GetFields())
			if (f.Name.EndsWith("Label"))
			{
				GameObject label = At(target.gameObject, f.Name, "UILabel");
				label.transform.parent = At(target.gameObject, f.Name.Replace("Label", "Obj"), null).transform;
				f.SetValue(target, label.GetComponent(typeof(UILabel)));
			}
		GameObject grid = At(target.gameObject, "targetGatherObj/targetGatherGrid", "UIGrid");
		target.targetGatherGrid = grid.GetComponent(typeof(UIGrid)) as UIGrid;
		for (int i = 1; i <= 4; i++)
		{
			At(grid, "gatherItem" + i + "/gather1", "UISprite");
			At(grid, "gatherItem" + i + "/gatherLabel1", "UILabel");
		}
		foreach (GameObject panel in new[] { Objects[typeof(StageDescPanel)], Objects[typeof(StagePassPanel)] })
			for (int i = 1; i <= 3; i++) (At(panel, "Star" + i, "UISprite").GetComponent(typeof(UISprite)) as UISprite).spriteName = "Star";
		main.stageViewObj.transform.localPosition = new Vector3(1136, -1136, 0);
		main.stagePassObj.transform.localPosition = new Vector3(-1136, -1136, 0);

		// the goal banner at a stage's start: its goal text (hidden with the gather part on boss stages), closed by a click
		MessageWindow window = Get<MessageWindow>();
		GameObject banner = window.stageTargetBannerPrefab = Prefab("stageTargetBannerPrefab");
		StageTargetGatherObj parts = banner.AddComponent(typeof(StageTargetGatherObj)) as StageTargetGatherObj;
		parts.gatherObj = At(banner, "gatherObj", null);
		parts.bossObj = At(banner, "bossObj", null);
		At(banner, "Label", "UILabel");
		At(parts.gatherObj, "TargetText", "UILabel").AddComponent(typeof(StageTargetBannerText));
		banner.AddComponent(typeof(StageTargetBannerClickScript));
		// the tutorial windows: their text, closed by a click anywhere on them
		foreach (GameObject training in new[] { window.trainingWindowPrefab = Prefab("trainingWindowPrefab"), window.trainingWindowExPrefab = Prefab("trainingWindowExPrefab") })
		{
			At(training, "message", "UILabel");
			training.AddComponent(typeof(JMTrainingWindowBlankClick));
		}
		// the stage-clear screen's stars grow in; the "Quit game?" question on the map is a message window
		(At(Prefab("starScaleInPrefab"), "", "UISprite").GetComponent(typeof(UISprite)) as UISprite).spriteName = "Star";
		At(window.messageWindowPrefab = Prefab("messageWindowPrefab"), "Message-Label", "UILabel");
		foreach (GameObject prefab in new[] { banner, window.trainingWindowPrefab, window.trainingWindowExPrefab, Prefab("starScaleInPrefab"), window.messageWindowPrefab })
		{
			Engine.MakeAsset(prefab);
			FillAll(prefab);
		}
	}
}
