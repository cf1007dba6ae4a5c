/*
 * Click handler that plays the button sound and starts the diamond purchase flow.
 */
using UnityEngine;

public class JMPurchaseDiamondButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
