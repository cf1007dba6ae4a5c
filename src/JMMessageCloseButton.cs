/*
 * Click handler that plays the button sound and closes the Facebook message window.
 */
using UnityEngine;

public class JMMessageCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseFacebookMessageWindow();
	}
}
