/*
 * Plays the click sound and opens the pause window, but only during timed play and not while
 * splashing, while the game is pending its end or while a view window is moving.
 */
using UnityEngine;

public class PauseButton:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		if (GameEngine.GetInstance().Splashing)
			return;
		
		if (GameEngine.GetInstance().GamePendingEnd())
			return;
		
		if (!GameEngine.GetInstance().GameTimePlaying())
			return;
		
		if (GameEngine.GetInstance().IsViewWindowMoving())
			return;
		
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().ShowPauseWindow();
		
	}

}
