/*
 * Click handler that plays the button sound and closes the coin purchase window.
 */
using UnityEngine;

public class JMPurchaseCoinsCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseCoinsClose();
	}
}
