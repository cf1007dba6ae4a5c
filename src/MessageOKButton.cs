/*
 * Handles the OK press on the shared message window: it hides the window, then acts on the
 * window's Type by opening a view, starting the diamond purchase flow, opening the store review
 * page, quitting, or giving up the current stage.
 */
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
			case MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM:
				UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
				break;

			case MessageWindow.MESSAGE_WINDOW_BUY_CORNS_CONFIRM:
				UIManager.GetInstance().ShowView(5);
				break;

			case MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME:
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;

			case MessageWindow.MESSAGE_WINDOW_CUSTOMER_REVIEW:
				Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID");
				break;

			case MessageWindow.MESSAGE_WINDOW_QUIT_GAME:
				Application.Quit();
				// Ends the process right after Application.Quit, so the app stops at once.
				System.Diagnostics.Process.GetCurrentProcess().Kill();
				break;

			case MessageWindow.MESSAGE_WINDOW_GIVE_UP_GAME:
				{
					// Hides both game banners and the pause window before the ad and the
					// failed-stage result are shown.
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
