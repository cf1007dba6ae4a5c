/*
 * Restarts the current stage from the pause menu, costing one life.
 */
using UnityEngine;

public class PauseRestartButton : MonoBehaviour {
	
	void OnClick(){
		// Without lives only the purchase window opens.
		if(LifeManager.GetInstance().CurrentLives <= 0){
			MessageWindow.GetInstance().PurchaseLife();
			return;
		}
		
			
		LifeManager.GetInstance().UseLife();
		
		MessageWindow.GetInstance().ClosePauseWindow();
		
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// The old board goes before stage data is rebuilt.
		GameEngine.GetInstance().GameDestroy();
		
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		
		StageDescPanel.GetInstance().PanelPreload();
		
		StageTargetObj.GetInstance().UpdateTarget();
		
		
		UIManager.GetInstance().ShowView(UIManager.UIView.VIEW_STAGE);
		
		AdBannerManager.GetInstance().ShowInterstitialAD();
	}
}
