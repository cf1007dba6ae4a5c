/*
 * Click handler that plays the button sound and closes both the first-purchase and Christmas
 * purchase splash windows.
 */
using UnityEngine;

public class JMFirstPurchaseSplashCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseFirstPurchaseSplashWindow();
		MessageWindow.GetInstance().CloseChristmasPurchaseSplashWindow();
	}
}
