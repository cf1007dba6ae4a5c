/*
 * Click handler that closes the booster unlock window, clears TweenToNextStageFlag and shows the
 * stage view.
 */
using UnityEngine;

public class JMBoosterUnlockCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseBoostUnlockWindow();
		UIManager.GetInstance().TweenToNextStageFlag = false;
		MainView.GetInstance().ShowStageView();
	}
}
