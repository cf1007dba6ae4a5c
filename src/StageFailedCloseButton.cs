using UnityEngine;

// the stage-failed window's close button: the stage ends and the map comes back (without the stage's preview, as after a win)
public class StageFailedCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().StageFailedClose();
		GameEngine.GetInstance().GameDestroy();
		UIManager.GetInstance().ShowView(View.MAIN);
		MainView.GetInstance().HideStageView();
	}
}
