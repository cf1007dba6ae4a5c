/*
 * Handles the confirm click on the boost purchase window: it closes the window, plays the click
 * sound, then uses the boost index stored on MessageWindow to pick one of five prices. If the user
 * has too few diamonds, it opens the diamond purchase flow instead; otherwise it spends the price
 * and adds the boost.
 */
using UnityEngine;

public class BoostPurchaseWindowOKButton : MonoBehaviour {

	// Use this for initialization
	void Start () {		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		MessageWindow.GetInstance().CloseBoostPurchaseWindow();
		MusicManager.GetInstance().PlayButtonClickSound();

		// Any index other than 1 to 5 reaches default, so nothing is charged or granted.
		switch (MessageWindow.GetInstance().BackBoostIndex) {

		case 1:
			// A balance equal to the price passes, because only a strictly smaller balance sends
			// the user to buy diamonds, and the return skips the charge.
			if (UserManager.GetInstance().Diamonds < GameBottomBannerView.BOOST_PRICE_1) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(GameBottomBannerView.BOOST_PRICE_1);
				// Each case passes its own index, the count 3 and this button's object to
				// AddBoostByNumber; the other four cases differ only in price and index.
				GameBottomBannerView.GetInstance().AddBoostByNumber(1, 3, gameObject);
			}
			break;

		case 2:			
			if (UserManager.GetInstance().Diamonds < GameBottomBannerView.BOOST_PRICE_2) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(GameBottomBannerView.BOOST_PRICE_2);
				GameBottomBannerView.GetInstance().AddBoostByNumber(2, 3, gameObject);
			}
			break;

		case 3:
			if (UserManager.GetInstance().Diamonds < GameBottomBannerView.BOOST_PRICE_3) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(GameBottomBannerView.BOOST_PRICE_3);
				GameBottomBannerView.GetInstance().AddBoostByNumber(3, 3, gameObject);
			}
			break;

		case 4:
			if (UserManager.GetInstance().Diamonds < GameBottomBannerView.BOOST_PRICE_4) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(GameBottomBannerView.BOOST_PRICE_4);
				GameBottomBannerView.GetInstance().AddBoostByNumber(4, 3, gameObject);
			}
			break;

		case 5:
			if (UserManager.GetInstance().Diamonds < GameBottomBannerView.BOOST_PRICE_5) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(GameBottomBannerView.BOOST_PRICE_5);
				GameBottomBannerView.GetInstance().AddBoostByNumber(5, 3, gameObject);
			}
			break;

		default:
			break;
		}
	}
}
