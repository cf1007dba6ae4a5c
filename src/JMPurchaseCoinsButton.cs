/*
 * Click handler that plays the button sound and starts the coin purchase flow.
 */
using UnityEngine;

public class JMPurchaseCoinsButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseCoins();
	}
}
