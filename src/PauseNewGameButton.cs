/*
 * Pause-menu restart button: restarting stage 1 is free, and later stages cost
 * CONTINUE_COST_CORNS. Without enough corns the purchase message opens instead.
 */
using UnityEngine;

public class PauseNewGameButton:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		// Stage 1 restarts without any charge or sound.
		if (UserManager.GetInstance().Stage==1)
		{
			GameView.GetInstance().RestartLevel();
			return;
		}
		
		if (UserManager.GetInstance().Corns<UserManager.GetInstance().CONTINUE_COST_CORNS)
		{
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough gold corns!!! get more???",MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
			return;
		}
		
		// The restart runs before the corns are charged; RestartLevel does nothing unless the game
		// is paused.
		GameView.GetInstance().RestartLevel();
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_USE_CORNS,100,2);
		
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().CONTINUE_COST_CORNS);
	}

}
