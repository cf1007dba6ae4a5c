/*
 * Click handler that plays the button sound, closes the setting window and opens the email window.
 */
using UnityEngine;

public class JMEmailButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseSettingWindow();
		MessageWindow.GetInstance().ShowEmailWindow();
	}
}
