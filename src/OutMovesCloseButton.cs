using UnityEngine;

// the out-of-moves window's close button: the window gives way to the stage-failed window
public class OutMovesCloseButton : MonoBehaviour {

	void OnClick(){
		MessageWindow.GetInstance().CloseOutMovesWindow();
		MessageWindow.GetInstance().StageFailed();

		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
