/*
 * In-game refresh button: during play time with at least REFRESH_COST_CORNS, it reinitializes the
 * board through GameEngine.GameReinit and then charges the corns.
 */
using UnityEngine;

public class RefreshButton:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		if (!GameEngine.GetInstance().GameTimePlaying())
		{
			Debug.Log("RefreshButton OnClick   but not playing");
			return;
		}
		
		// Too few corns opens the purchase message and leaves the board unchanged.
		if (UserManager.GetInstance().Corns<UserManager.GetInstance().REFRESH_COST_CORNS)
		{
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough gold corns!!! get more???",MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
			return;
		}
		
		GameEngine.GetInstance().GameReinit();
	
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().REFRESH_COST_CORNS);
	}

}
