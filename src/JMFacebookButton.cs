/*
 * Click handler that plays the button sound and opens the setting window; Start and Update are
 * empty.
 */
using UnityEngine;

public class JMFacebookButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowSettingWindow();
	}
}
