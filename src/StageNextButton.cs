/*
 * Advances from the stage-clear screen to the next stage. Past the last stage it only shows a
 * warning and closes that screen. Otherwise it increments UserManager.Stage, reloads the stage
 * data, refreshes the target panel, and moves the map and the player avatar.
 */
using UnityEngine;

public class StageNextButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound(); 
		// A Stage above STAGE_NUM means every level is done; Stage is left unchanged on this path.
		if(UserManager.GetInstance().Stage>MapPanel.STAGE_NUM)
		{
			MessageWindow.GetInstance().ShowWarning(
				"All levels cleared. New levels will be released soon!");
			//隐藏 "Stage Clear"界面
			MainView.GetInstance().HideStagePassView();
			return;
		}
		UserManager.GetInstance().Stage++;
		// This must run before UpdateTarget below, which reads the mode and targets from
		// StageManager.
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		
		//若关卡未解锁
		if(StageManager.StageLocked(UserManager.GetInstance().Stage))
		{
			//更新关卡提示窗
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			
			//隐藏GameView界面
			MainView.GetInstance().HideStageView();
			//设置Facebook头像在Map上的位置
			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage - 1);
			//使准备tween到下一关标志生效
			UIManager.GetInstance().TweenToNextStageFlag = true;
			//隐藏 "Stage Clear"界面
			MainView.GetInstance().HideStagePassView();
			//游戏进度跳转到下一关
			FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);
			// Both branches move the map to HighestStage + 1 rather than to Stage. They differ
			// only in hiding or showing the stage view and in setting TweenToNextStageFlag.
			MapPanel.GetInstance().GoStage(StageManager.HighestStage+1);
			
		}else{
			//更新关卡提示窗
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			//显示GameView界面
			MainView.GetInstance().ShowStageView();
			//设置Facebook头像在Map上的位置
			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage - 1);
			//隐藏 "Stage Clear"界面
			MainView.GetInstance().HideStagePassView();
			//游戏进度跳转到下一关
			FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);
			MapPanel.GetInstance().GoStage(StageManager.HighestStage+1);
		}
		// This runs after either branch, but not after the all-cleared return.
		UIManager.GetInstance().CheckUserNotify();
	}
}
