/*
 * Play button on the boss selector. Its price depends on buttonIndex and the user's Stage. Update
 * recomputes the price every frame and writes it to the label. A click either starts the board for
 * free at full boss life or charges Corns for a weaker boss.
 */
using UnityEngine;

public class JMBossSelectorPlayButton : MonoBehaviour
{
	public const int BOSS_2_BASE_PRICE = 300;

	public const int BOSS_3_BASE_PRICE = 500;

	public const int BOSS_PRICE_FACTOR = 50;

	public UILabel _priceLabel;

	public int buttonIndex = 1;

	private int price;

	private void Start()
	{
	}

	private void Update()
	{
		// The price rises once every ten stages. At Stage 37 there are 3 steps, so button 2 costs
		// 300 + 3*50 = 450 (capped at 1200) and button 3 costs 500 + 3*100 = 800 (capped at 2000).
		int priceSteps = UserManager.GetInstance().Stage / 10;
		if (this.buttonIndex == 2)
		{
			this.price = JMBossSelectorPlayButton.BOSS_2_BASE_PRICE + priceSteps * JMBossSelectorPlayButton.BOSS_PRICE_FACTOR;
			if (this.price > 1200)
			{
				this.price = 1200;
			}
			this._priceLabel.text = this.price.ToString();
		}
		else if (this.buttonIndex == 3)
		{
			this.price = JMBossSelectorPlayButton.BOSS_3_BASE_PRICE + priceSteps * JMBossSelectorPlayButton.BOSS_PRICE_FACTOR * 2;
			if (this.price > 2000)
			{
				this.price = 2000;
			}
			this._priceLabel.text = this.price.ToString();
		}
		else
		{
			// Any other index is free.
			this.price = 0;
		}
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// A zero price starts the game with the boss at full life.
		if (this.price <= 0)
		{
			MessageWindow.GetInstance().CloseBossSelectorWindow();
			StageManager.GetInstance().BossLifePercent = 1f;
			UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
			LifeManager.GetInstance().UseLife();
		}
		else
		{
			// With too few Corns, the coin purchase window opens instead and no game starts.
			if (UserManager.GetInstance().Corns < this.price)
			{
				MessageWindow.GetInstance().PurchaseCoins();
			}
			else
			{
				LifeManager.GetInstance().UseLife();
				MessageWindow.GetInstance().CloseBossSelectorWindow();
				UserManager.GetInstance().UseCorns(this.price);
				// Paid choices start the boss at 85% or 70% of its life.
				if (this.buttonIndex == 2)
				{
					StageManager.GetInstance().BossLifePercent = 0.85f;
				}
				else if (this.buttonIndex == 3)
				{
					StageManager.GetInstance().BossLifePercent = 0.7f;
				}
				UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
			}
		}
	}
}
