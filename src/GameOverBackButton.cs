/*
 * On click while its parent is active, ends the game, closes the message dialog, rebuilds the
 * leaderboard, shows view 11 and plays main-menu music.
 */
using UnityEngine;

public class GameOverBackButton : MonoBehaviour
{
	public UIInput _input = null;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}

	void OnClick ()
	{
		if (!this.transform.parent.gameObject.active) {
			return;
		}

		GameEngine.GetInstance ().GameDestroy ();
		MessageWindow.GetInstance ().CloseDialog ();
		GameOverLeaderPanel.GetInstance().ConstructLeaderBoard();
		UIManager.GetInstance().ShowView(11);
		MusicManager.GetInstance().PlayBGM(MusicManager.BGM_CLIP_MAINMENU, 100);
	}
}
