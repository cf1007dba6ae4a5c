/*
 * Plays the button click sound, then tells the linked booster window that buy was clicked.
 */
using UnityEngine;

public class JMBuyBoosterBuyButton : MonoBehaviour
{
	public JMBuyBoosterWindow bWindow;

	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		this.bWindow.NotifyBuyButtonClicked();
	}
}
