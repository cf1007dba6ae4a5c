/*
 * Button handler that spends HINT_COST_CORNS gold corns to show a hint, only during play time and
 * only when the player can pay.
 */
using UnityEngine;



public class HintButton:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		// Clicks outside active play time are ignored and no corns are charged.
		if (!GameEngine.GetInstance().GameTimePlaying())
		{
			Debug.Log("ChuiButton OnClick   but not playing");
			return;
		}
		
		if (UserManager.GetInstance().Corns<UserManager.GetInstance().HINT_COST_CORNS)
		{
			// Too few corns shows a message and stops here, so nothing is charged and no hint is
			// shown.
			MessageWindow.GetInstance().ShowMessage(string.Empty,"Not enough gold corns!!! get more???",5);
			return;
		}
		
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_MGIC_ORIG,100,3);
		
		// Corns are taken before ShowHint2 runs.
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().HINT_COST_CORNS);
		GameEngine.GetInstance().ShowHint2();
		
	}
}
