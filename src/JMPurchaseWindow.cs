/*
 * Runs the diamond shop panel: item clicks move a single highlight, and buy clicks start an in-app
 * purchase through IAPConnection unless one is already in progress.
 */
using UnityEngine;

public class JMPurchaseWindow : MonoBehaviour {
	
	public JMPurchaseCoinsItemScript[] itemScripts;
	private int selectedIndex;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Item numbers run from 2 to 7 and map to itemScripts[i - 2], so 2 selects itemScripts[0];
	/// other numbers change nothing.
	/// </summary>
	public void NotifyItemClicked(int i){
		switch(i){
		case 2:
			UnselectAllItems();
			itemScripts[0].Select();
			selectedIndex = 2;
			break;
		case 3:
			UnselectAllItems();
			itemScripts[1].Select();
			selectedIndex = 3;
			break;
		case 4:
			UnselectAllItems();
			itemScripts[2].Select();
			selectedIndex = 4;
			break;
		case 5:
			UnselectAllItems();
			itemScripts[3].Select();
			selectedIndex = 5;
			break;
		case 6:
			UnselectAllItems();
			itemScripts[4].Select();
			selectedIndex = 6;
			break;
		case 7:
			UnselectAllItems();
			itemScripts[5].Select();
			selectedIndex = 7;
			break;
		}
	}
	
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
	/// While IAPConnection reports Purchasing, any click only shows a wait message, so no second
	/// request is started from here.
	/// </summary>
	public void NotifyBuyButtonClicked(int clickIndex){
		if( IAPConnection.GetInstance().Purchasing ){
			MessageWindow.GetInstance().ShowWarning("Processing the last purchase request. Please wait.");
			return;
		}
		
		switch(clickIndex){
		// The mapping is reversed: 2 starts BuyDiamondPackage6 and 7 starts BuyDiamondPackage1.
		case 2:
			IAPConnection.GetInstance().BuyDiamondPackage6();
			break;
		case 3:
			IAPConnection.GetInstance().BuyDiamondPackage5();
			break;
		case 4:
			IAPConnection.GetInstance().BuyDiamondPackage4();
			break;
		case 5:
			IAPConnection.GetInstance().BuyDiamondPackage3();
			break;
		case 6:
			IAPConnection.GetInstance().BuyDiamondPackage2();
			break;
		case 7:
			IAPConnection.GetInstance().BuyDiamondPackage1();
			break;

		}
	}
	
	
}
