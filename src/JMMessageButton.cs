/*
 * Click handler that plays the button sound and opens the Facebook message window.
 */
using UnityEngine;

public class JMMessageButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowFacebookMessageWindow();
	}
}
