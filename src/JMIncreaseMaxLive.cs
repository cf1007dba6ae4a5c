/*
 * On click, spends 50 diamonds to raise the maximum lives by 5; with fewer than 50 diamonds, it
 * closes the life purchase window and opens the diamond purchase window instead.
 */
using UnityEngine;

public class JMIncreaseMaxLive : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		if (UserManager.GetInstance().Diamonds < 50)
		{
			MessageWindow.GetInstance().PurchaseLifeClose();
			MessageWindow.GetInstance().PurchaseDiamonds();
		}
		else
		{
			UserManager.GetInstance().UseDiamonds(50);
			LifeManager.GetInstance().ExpandMaxLivesTo(LifeManager.GetInstance().MaxLives + 5);
		}
	}
}
