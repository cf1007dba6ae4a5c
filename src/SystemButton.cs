/*
 * Opens the pause window and pauses the game, unless the game is pending its end.
 */
using UnityEngine;

public class SystemButton : MonoBehaviour {
	void OnClick()
	{
		if(GameEngine.GetInstance().GamePendingEnd())
			return;
		
		PauseWindow.GetInstance().Show();
		GameEngine.GetInstance().GamePause();
			
	}
}
