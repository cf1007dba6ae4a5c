using UnityEngine;

public class StageReplayButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound(); 
		//关卡结束,重新开始
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		//更新关卡提示窗
		StageDescPanel.GetInstance().PanelPreload();
		// Runs after ReInitStageData so the target matches the restarted stage.
		StageTargetObj.GetInstance().UpdateTarget();
		UIManager.GetInstance().ShowView(View.MAIN);
		// Main view is shown first; the stage view is then opened inside it.
		MainView.GetInstance().ShowStageView();
	}
}
