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

		switch (MessageWindow.GetInstance().BackBoostIndex) {

		case 1:
			if (UserManager.GetInstance().Diamonds < 15) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(15);
				GameBottomBannerView.GetInstance().AddBoostByNumber(1, 3, gameObject);
			}
			break;

		case 2:			
			if (UserManager.GetInstance().Diamonds < 24) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(24);
				GameBottomBannerView.GetInstance().AddBoostByNumber(2, 3, gameObject);
			}
			break;

		case 3:
			if (UserManager.GetInstance().Diamonds < 32) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(32);
				GameBottomBannerView.GetInstance().AddBoostByNumber(3, 3, gameObject);
			}
			break;

		case 4:
			if (UserManager.GetInstance().Diamonds < 28) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(28);
				GameBottomBannerView.GetInstance().AddBoostByNumber(4, 3, gameObject);
			}
			break;

		case 5:
			if (UserManager.GetInstance().Diamonds < 40) {
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			} else {
				UserManager.GetInstance().UseDiamonds(40);
				GameBottomBannerView.GetInstance().AddBoostByNumber(5, 3, gameObject);
			}
			break;

		default:
			break;
		}
	}
}
