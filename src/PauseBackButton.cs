/*
 * Pause-menu button that plays the click sound, logs current and target moves, and asks whether to
 * give up.
 */
using UnityEngine;

public class PauseBackButton : MonoBehaviour {
	
	void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		
		Debug.Log("PauseBackButton  Use life  moves=[" + StageManager.GetInstance().StageMoves + ",]" + StageManager.GetInstance().TargetMoves);
		
		MessageWindow.GetInstance().ShowMessage("Give up?", "Give up this round? You will lose one life.", MessageWindow.MESSAGE_WINDOW_GIVE_UP_GAME);
	}
}
