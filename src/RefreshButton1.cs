/*
 * Refresh button that charges REFRESH_COST_CORNS and then reinitializes the board, without
 * checking play time.
 */
using UnityEngine;

public class RefreshButton1:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	
	
	
	private	void OnClick()
	{
		if (UserManager.GetInstance().Corns<UserManager.GetInstance().REFRESH_COST_CORNS)
		{
			// Closes the open dialog before showing the purchase message in its place.
			MessageWindow.GetInstance().CloseDialog();
			
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough lives!!! get more???",MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
			
			return;
		}
	
		// Unlike RefreshButton, corns are charged before the reinit.
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().REFRESH_COST_CORNS);
		
		GameEngine.GetInstance().GameReinit();
	}

}
