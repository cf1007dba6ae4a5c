/*
 * Click handler that closes both the first-purchase and Christmas purchase windows, then starts
 * the diamond purchase flow.
 */
using UnityEngine;

public class JMFirstPurchaseBuyButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseFirstPurchaseWindow();
		MessageWindow.GetInstance().CloseChristmasPurchaseWindow();
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
