/*
 * Runs a coin shop panel of six entries: an item click moves the highlight through the item
 * scripts, and a buy click trades UserManager diamonds for coins. The buy handler takes the
 * package from its argument alone and does not read the stored selection. For packages 1 to 6 it
 * closes the coin window whatever the outcome, then either confirms the purchase or opens the
 * diamond shop.
 */
using UnityEngine;

public class JMPurchaseCoinsWindow : MonoBehaviour {
	
	/// <summary>
	/// Must hold at least six entries, because UnselectAllItems indexes 0 through 5 directly; a
	/// shorter array throws IndexOutOfRangeException.
	/// </summary>
	public JMPurchaseCItemScript[] itemScripts;
	private int selectedIndex;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Item numbers are 1-based, so item i highlights itemScripts[i - 1]; for example, 3 selects
	/// itemScripts[2]. Numbers outside 1 to 6 change nothing, not even the current highlight.
	/// </summary>
	public void NotifyItemClicked(int i){
		switch(i){
		case 1:
			UnselectAllItems();
			itemScripts[0].Select();
			selectedIndex = 1;
			break;
		case 2:
			UnselectAllItems();
			itemScripts[1].Select();
			selectedIndex = 2;
			break;
		case 3:
			UnselectAllItems();
			itemScripts[2].Select();
			selectedIndex = 3;
			break;
		case 4:
			UnselectAllItems();
			itemScripts[3].Select();
			selectedIndex = 4;
			break;
		case 5:
			UnselectAllItems();
			itemScripts[4].Select();
			selectedIndex = 5;
			break;
		case 6:
			UnselectAllItems();
			itemScripts[5].Select();
			selectedIndex = 6;
			break;
		}
	}
	
	/// <summary>
	/// Clears every highlight before a new one is set, so at most one entry stays selected.
	/// </summary>
	void UnselectAllItems(){
		itemScripts[0].UnSelect();
		itemScripts[1].UnSelect();
		itemScripts[2].UnSelect();
		itemScripts[3].UnSelect();
		itemScripts[4].UnSelect();
		itemScripts[5].UnSelect();
		
		selectedIndex = 0;
	}
	
	/// <summary>
	/// Packages 1 to 6 cost 500, 300, 100, 50, 25 and 10 diamonds, and larger packages give more
	/// coins per diamond: 37500/500 is 75 each, while 600/10 is 60.
	/// </summary>
	public void NotifyBuyButtonClicked(int clickIndex){
		switch(clickIndex){
			
		case 1:
			// The check is strict, so a balance of exactly 500 buys package 1, while 499 sends the
			// player to the diamond shop and charges nothing.
			if(UserManager.GetInstance().Diamonds < 500){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				// Coins are credited before diamonds are deducted, and both happen only after the
				// balance check has passed.
				UserManager.GetInstance().AddCorns(37500);
				UserManager.GetInstance().UseDiamonds(500);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		case 2:
			if(UserManager.GetInstance().Diamonds < 300){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().AddCorns(21600);
				UserManager.GetInstance().UseDiamonds(300);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		case 3:
			if(UserManager.GetInstance().Diamonds < 100){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().AddCorns(6900);
				UserManager.GetInstance().UseDiamonds(100);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		case 4:
			if(UserManager.GetInstance().Diamonds < 50){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().AddCorns(3300);
				UserManager.GetInstance().UseDiamonds(50);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		case 5:
			if(UserManager.GetInstance().Diamonds < 25){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().AddCorns(1590);
				UserManager.GetInstance().UseDiamonds(25);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		case 6:
			if(UserManager.GetInstance().Diamonds < 10){
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}else{
				UserManager.GetInstance().AddCorns(600);
				UserManager.GetInstance().UseDiamonds(10);
			}
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("Buy coins succeed. Have fun!!");
			break;
		}
	}
	
	
}
