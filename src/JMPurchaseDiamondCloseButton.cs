/*
 * Click handler that plays the button sound and closes the diamond purchase window.
 */
using UnityEngine;

public class JMPurchaseDiamondCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseDiamondsClose();
	}
}
