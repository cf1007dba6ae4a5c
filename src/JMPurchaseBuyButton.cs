/*
 * Only plays the button click sound when clicked.
 */
using UnityEngine;

public class JMPurchaseBuyButton : MonoBehaviour
{
	public JMPurchaseWindow purchaseWindow;

	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
