/*
 * One option in the coin purchase window. Clicks are forwarded to the parent window with this
 * option's index. The window can tint the option's sprite through Select and UnSelect.
 */
using UnityEngine;

public class JMPurchaseCItemScript : MonoBehaviour
{
	private JMPurchaseCoinsWindow purchaseWindow;

	private int itemIndex = 1;

	private UISprite _sprite;

	private void Start()
	{
		// The index is the parent's name from the thirteenth character on. The window is looked up
		// on the grandparent, so this item must sit two levels below a JMPurchaseCoinsWindow.
		this.itemIndex = int.Parse(base.transform.parent.name.Substring(12));
		this.purchaseWindow = (base.transform.parent.parent.GetComponent(typeof(JMPurchaseCoinsWindow)) as JMPurchaseCoinsWindow);
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		this.purchaseWindow.NotifyBuyButtonClicked(this.itemIndex);
	}

	/// <summary>
	/// An index below 1 leaves the tint unchanged, in both Select and UnSelect.
	/// </summary>
	public void UnSelect()
	{
		if (this.itemIndex < 1)
		{
			return;
		}
		this._sprite.color = new Color(1f, 1f, 1f, 1f);
	}

	public void Select()
	{
		if (this.itemIndex < 1)
		{
			return;
		}
		this._sprite.color = new Color(1f, 0.8f, 0f, 1f);
	}
}
