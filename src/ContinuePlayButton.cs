/*
 * Handles the continue button. Stage 1 opens the game board for free. Any other stage costs
 * CONTINUE_COST_CORNS corns: if the player has too few, they are offered more, and otherwise the
 * board opens and the cost is deducted.
 */
using UnityEngine;

public class ContinuePlayButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(UserManager.GetInstance().Stage == 1)
		{
			UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
			return;
		}
		if(UserManager.GetInstance().Corns<UserManager.GetInstance().CONTINUE_COST_CORNS)
		{
			//显示金币确认提示界面
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough gold corns, get more now?",
			MessageWindow.REASON_CONTINUE);
			return;
		}
		//使用金币
		
		UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
		MusicManager.GetInstance().PlaySE(MusicManager.SE_SOUND_ID_MOVE_TO_PANEL,100,MusicManager.SE_PRIO_MENU);
		// Corns are deducted only on this path, after the board is shown, so the free stage-1 path
		// and the short-of-corns path charge nothing.
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().CONTINUE_COST_CORNS);

	}
	
}
