/*
 * Calls RefillLives for 10 diamonds when lives are below the maximum; a balance under 10 opens the
 * diamond shop instead.
 */
using UnityEngine;

public class JMPurchaseLifeRefillButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		// At full lives the click only plays its sound and nothing is charged.
		if(LifeManager.GetInstance().CurrentLives < LifeManager.GetInstance().MaxLives){ 
			if(UserManager.GetInstance().Diamonds < 10){
				MessageWindow.GetInstance().PurchaseLifeClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().UseDiamonds(10);
			}
			LifeManager.GetInstance().RefillLives();
			MessageWindow.GetInstance().PurchaseLifeClose();
			MessageWindow.GetInstance().ShowWarning("Life refilled. Have fun!");
		}
	}
}
