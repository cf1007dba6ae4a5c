/*
 * Click handler that plays the button sound, then closes the bonus flash window.
 */
using UnityEngine;

public class JMBonusFlashCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseBonusFlashWindow();
	}
}
