/*
 * Handles a click on a booster purchase button by reading which booster the message window has
 * selected, charging its corn price and granting that booster. The chosen index picks both the
 * price and the prop id passed to GamePropsPanel. When the player cannot afford it, the purchase
 * window stays open and the diamond purchase prompt is shown instead.
 */
using UnityEngine;

public class BuyBoosterButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// Prices by index: 1 costs 15, 2 costs 210, 3 costs 270, 4 costs 180 and 5 costs 360, and
		// each grants 3 of the prop with the same id. Any other index matches no case, so nothing
		// happens.
		switch(MessageWindow.GetInstance().PurchaseBoosterIndex){
		case 1:
			// The balance must be at least the price: with 14 corns this check fails and no corns
			// are spent.
			if(UserManager.GetInstance().Corns < 15){
				MusicManager.GetInstance().PlayButtonClickSound();
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;
			}
			// Corns are deducted before the prop is added, and the purchase window is closed
			// between the two sound calls.
			UserManager.GetInstance().UseCorns(15);
			GamePropsPanel.GetInstance().AddProp(1, 3);
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 2, 1);
			MessageWindow.GetInstance().ClosePurchaseBooster();
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 100, 2);
			break;
			
		case 2:
			if(UserManager.GetInstance().Corns < 210){
				MusicManager.GetInstance().PlayButtonClickSound();
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;
			}
			UserManager.GetInstance().UseCorns(210);
			GamePropsPanel.GetInstance().AddProp(2, 3);
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 2, 1);
			MessageWindow.GetInstance().ClosePurchaseBooster();
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 100, 2);
			break;
			
		case 3:
			if(UserManager.GetInstance().Corns < 270){
				MusicManager.GetInstance().PlayButtonClickSound();
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;
			}
			UserManager.GetInstance().UseCorns(270);
			GamePropsPanel.GetInstance().AddProp(3, 3);
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 2, 1);
			MessageWindow.GetInstance().ClosePurchaseBooster();
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 100, 2);
			break;
			
		case 4:
			if(UserManager.GetInstance().Corns < 180){
				MusicManager.GetInstance().PlayButtonClickSound();
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;
			}
			UserManager.GetInstance().UseCorns(180);
			GamePropsPanel.GetInstance().AddProp(4, 3);
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 2, 1);
			MessageWindow.GetInstance().ClosePurchaseBooster();
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 100, 2);
			break;
			
		case 5:
			if(UserManager.GetInstance().Corns < 360){
				MusicManager.GetInstance().PlayButtonClickSound();
				MessageWindow.GetInstance().PurchaseDiamonds();
				break;
			}
			UserManager.GetInstance().UseCorns(360);
			GamePropsPanel.GetInstance().AddProp(5, 3);
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 2, 1);
			MessageWindow.GetInstance().ClosePurchaseBooster();
			MusicManager.GetInstance().PlaySE((int)MusicManager.SE_HISTORY.SE_ADD_BOOSTER1, 100, 2);
			break;
		}
	}
}
