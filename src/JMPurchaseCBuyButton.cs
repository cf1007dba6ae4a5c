/*
 * Only plays the button click sound when clicked.
 */
using UnityEngine;

public class JMPurchaseCBuyButton : MonoBehaviour
{
	public JMPurchaseCoinsWindow purchaseWindow;

	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
