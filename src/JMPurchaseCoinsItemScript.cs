/*
 * Acts as one item in a purchase list. It reads its index from its parent's name, finds the
 * JMPurchaseWindow on its grandparent, and passes clicks to that window along with the index.
 * Select and UnSelect change its tint.
 */
using UnityEngine;

public class JMPurchaseCoinsItemScript : MonoBehaviour
{
	private JMPurchaseWindow purchaseWindow;

	private int itemIndex = 1;

	private UISprite _sprite;

	private void Start()
	{
		string name = base.transform.parent.name;
		// Parses whatever follows the first 12 characters, so a 12-character prefix followed by 5
		// gives index 5; a shorter name or non-digit suffix throws.
		this.itemIndex = int.Parse(name.Substring(12));
		this.purchaseWindow = (base.transform.parent.parent.GetComponent(typeof(JMPurchaseWindow)) as JMPurchaseWindow);
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		this.purchaseWindow.NotifyBuyButtonClicked(this.itemIndex);
	}

	public void UnSelect()
	{
		// Items with an index below 2 keep their colour; the rest reset to white.
		if (this.itemIndex < 2)
		{
			return;
		}
		this._sprite.color = new Color(1f, 1f, 1f, 1f);
	}

	public void Select()
	{
		if (this.itemIndex < 2)
		{
			return;
		}
		// Tints the sprite yellow-orange: red 1, green 0.8, blue 0.
		this._sprite.color = new Color(1f, 0.8f, 0f, 1f);
	}
}
