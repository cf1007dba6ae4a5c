/*
 * Pause-menu back button: destroys the running game, closes the pause state through GameView, and
 * switches to the main-menu music.
 */
using UnityEngine;

public class PauseBackButton1:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		// The game is destroyed before BackMainMenuEx clears the pause flag.
		GameEngine.GetInstance().GameDestroy();
		
		GameView.GetInstance().BackMainMenuEx();
		MusicManager.GetInstance().PlayBGM(MusicManager.BGM_CLIP_MAINMENU,100);
		
	}

}
