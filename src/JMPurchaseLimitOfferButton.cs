/*
 * Click handler that starts the limited-offer package purchase, or shows a wait warning while an
 * earlier purchase is still in progress.
 */
using UnityEngine;

public class JMPurchaseLimitOfferButton : MonoBehaviour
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
		if (IAPConnection.GetInstance().Purchasing)
		{
			MessageWindow.GetInstance().ShowWarning("Processing the last purchase request. Please wait.");
			return;
		}
		IAPConnection.GetInstance().BuyLimitPackage();
	}
}
