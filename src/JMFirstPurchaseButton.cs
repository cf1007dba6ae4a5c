/*
 * Click handler that plays the button sound and opens the first-purchase window.
 */
using UnityEngine;

public class JMFirstPurchaseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowFirstPurchaseWindow();
	}
}
