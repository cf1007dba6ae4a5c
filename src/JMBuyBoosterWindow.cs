/*
 * Shows and sells one booster chosen by index. Start fills the description, icon, amount and price
 * for that index. The buy handler checks the player's diamonds or coins: with enough, it closes
 * the window and spends them; with too few, it opens the matching purchase window. SetBoosterIndex
 * has to run before Start, because Start reads the index only once.
 */
using UnityEngine;

public class JMBuyBoosterWindow : MonoBehaviour
{
	/// <summary>
	/// Selects the booster, 1 to 4, and defaults to 1 when SetBoosterIndex is never called; any
	/// other value leaves the labels as they are.
	/// </summary>
	private int bIndex = 1;

	public UILabel _descLabel;

	public UISprite _boosterIconSprite;

	public UILabel _amountLabel;

	public UILabel _priceLabel;

	public UISprite _priceIcon;

	private void Start()
	{
		// The prices set here are the ones charged below, for example 8 diamonds for booster 1 and
		// 500 coins for booster 2.
		switch (this.bIndex)
		{
		case 1:
			this._descLabel.text = "Add extra 6 moves for the current level.";
			this._boosterIconSprite.spriteName = "propsBoost1";
			// Alpha 0 hides the amount label; among indexes 1 to 3, only booster 2 shows a count
			// (+3).
			this._amountLabel.alpha = 0f;
			this._priceLabel.text = "8";
			this._priceIcon.spriteName = "PopWindowDiamond";
			break;
		case 2:
			this._descLabel.text = "Buy 3 Fishing Nets for 500 coins.";
			this._boosterIconSprite.spriteName = "propsBoost2";
			this._amountLabel.alpha = 1f;
			this._amountLabel.text = "+3";
			this._priceLabel.text = "500";
			this._priceIcon.spriteName = "PopWindowCoins";
			break;
		case 3:
			this._descLabel.text = "Twice the output when matching fishes.";
			this._boosterIconSprite.spriteName = "propsBoost3";
			this._amountLabel.alpha = 0f;
			this._priceLabel.text = "15";
			this._priceIcon.spriteName = "PopWindowDiamond";
			break;
		case 4:
			this._descLabel.text = "Add 3 .";
			this._boosterIconSprite.spriteName = "propsBoost2";
			this._amountLabel.alpha = 0f;
			this._priceLabel.text = "15";
			this._priceIcon.spriteName = "PopWindowCoins";
			break;
		}
	}

	public void SetBoosterIndex(int b)
	{
		this.bIndex = b;
	}

	public void NotifyBuyButtonClicked()
	{
		// Any index other than 1 to 3 charges nothing and leaves the window open.
		switch (this.bIndex)
		{
		case 1:
			// Exactly 8 diamonds is enough; with 7, the diamond purchase window opens and the
			// booster window stays open.
			if (UserManager.GetInstance().Diamonds < 8)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				MessageWindow.GetInstance().CloseBuyBoosterWindow();
				UserManager.GetInstance().UseDiamonds(8);
				JMBoosterPanel.GetInstance().SetBoostEnable(1);
			}
			break;
		case 2:
			if (UserManager.GetInstance().Corns < 500)
			{
				MessageWindow.GetInstance().PurchaseCoins();
			}
			else
			{
				MessageWindow.GetInstance().CloseBuyBoosterWindow();
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 3);
				UserManager.GetInstance().UseCorns(500);
				JMBoosterPanel.GetInstance().SetBoostEnable(2);
			}
			break;
		case 3:
			if (UserManager.GetInstance().Diamonds < 15)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				MessageWindow.GetInstance().CloseBuyBoosterWindow();
				UserManager.GetInstance().UseDiamonds(15);
				JMBoosterPanel.GetInstance().SetBoostEnable(3);
			}
			break;
		case 4:
			break;
		}
	}
}
