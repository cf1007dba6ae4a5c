using System;
using UnityEngine;

public class MessageOKButton:MonoBehaviour
{
	void OnClick()
	{
		Debug.Log("MessageOKButton  enter");

		MessageWindow.GetInstance().Hide();
		
		switch(MessageWindow.GetInstance().Type)
		{
			case 1:
				UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
				break;

			case 2:
				UIManager.GetInstance().ShowView(5);
				break;

			case 5:
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;

			case 6:
				Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID");
				break;

			case 8:
				Application.Quit();
				System.Diagnostics.Process.GetCurrentProcess().Kill();
				break;

			case 9:
				{
					GameTopBannerView.GetInstance().HideWindow();
					GameBottomBannerView.GetInstance().HideWindow();
					MessageWindow.GetInstance().ClosePauseWindow();
					AdBannerManager.GetInstance().ShowInterstitialAD();
					
					MessageWindow.GetInstance().StageFailed(true);
					break;
				}
		}
	}
}
