/*
 * During timed play, buys 60 extra seconds for the time-plus corn cost. If corns fall short, it
 * opens the in-game purchase window instead.
 */
using UnityEngine;
//游戏加时按钮事件代码
public class TimePlusButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(!GameEngine.GetInstance().GameTimePlaying())
		{
			Debug.Log("RefreshButton OnClick   but not playing");
			return;
		}
		// The check is strictly less-than, so a balance exactly equal to the cost still buys the
		// time.
		if(UserManager.GetInstance().Corns<UserManager.GetInstance().TIMEPLUS_COST_CORNS)
		{
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough gold corns!!! get more???",
			MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
			return;
		}
		GameEngine.GetInstance().AddTime(60);
		//花费金币
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().TIMEPLUS_COST_CORNS);
	}
}
