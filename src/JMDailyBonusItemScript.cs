/*
 * Shows one daily bonus day, getting its status from DailyBonusManager and drawing one of three
 * looks. Start finds the child widgets by name, reads the item's index from its object name, and
 * draws once. UpdateStatus is public, so it can be called again to redraw. Clicks go back to the
 * manager with the index and this script.
 */
using UnityEngine;

public class JMDailyBonusItemScript : MonoBehaviour
{
	private int itemIndex = 1;

	private UILabel _amountLabel;

	private UISprite _bgSprite;

	private UILabel _dayLabel;

	private UISprite _buttonSprite;

	private UISprite _iconSprite;

	private UILabel _buttonTextLabel;

	private UISprite _handSprite;

	private UISprite _claimSprite;

	private void Start()
	{
		// Each child is found by its exact name; a missing child makes the lookup throw before any
		// drawing.
		this._amountLabel = (base.transform.FindChild("Amount-Label").GetComponent(typeof(UILabel)) as UILabel);
		this._bgSprite = (base.transform.FindChild("background").GetComponent(typeof(UISprite)) as UISprite);
		this._dayLabel = (base.transform.FindChild("day-Label").GetComponent(typeof(UILabel)) as UILabel);
		this._buttonSprite = (base.transform.FindChild("buttonBg").GetComponent(typeof(UISprite)) as UISprite);
		this._iconSprite = (base.transform.FindChild("icon").GetComponent(typeof(UISprite)) as UISprite);
		this._buttonTextLabel = (base.transform.FindChild("buttonText").GetComponent(typeof(UILabel)) as UILabel);
		this._handSprite = (base.transform.FindChild("hand").GetComponent(typeof(UISprite)) as UISprite);
		this._claimSprite = (base.transform.FindChild("claimed").GetComponent(typeof(UISprite)) as UISprite);
		// The index is the object name from the fifth character on; for example, a six-character
		// name ending in "12" gives 12. A name of four characters or fewer, or a non-numeric tail,
		// makes this throw.
		this.itemIndex = int.Parse(base.name.Substring(4));
		this.UpdateStatus();
	}

	private void OnClick()
	{
		DailyBonusManager.GetInstance().NotifyBonusItemClicked(this.itemIndex, this);
	}

	public void UpdateStatus()
	{
		int bonusItemStatus = DailyBonusManager.GetInstance().GetBonusItemStatus(this.itemIndex);
		switch (bonusItemStatus)
		{
		// Not yet claimable: the button is hidden, the background is fully opaque, and no text,
		// hand or claimed mark is shown.
		case DailyBonusManager.BONUS_ITEM_STATUS_UNCHECK:
			this._buttonSprite.gameObject.active = false;
			this._bgSprite.color = new Color(1f, 1f, 1f, 1f);
			this._buttonTextLabel.alpha = 0f;
			this._handSprite.alpha = 0f;
			this._claimSprite.alpha = 0f;
			break;
		// Already claimed: the background is dimmed to 0.8 alpha and only the claimed sprite is
		// shown.
		case DailyBonusManager.BONUS_ITEM_STATUS_CHECKED:
			this._buttonSprite.gameObject.active = false;
			this._bgSprite.color = new Color(1f, 1f, 1f, 0.8f);
			this._buttonTextLabel.alpha = 0f;
			this._handSprite.alpha = 0f;
			this._claimSprite.alpha = 1f;
			break;
		default:
			// Claimable: shows the button with "Claim" text and the hand. Any other status value
			// leaves the widgets as they were.
			if (bonusItemStatus == DailyBonusManager.BONUS_ITEM_STATUS_CAN_CHECK)
			{
				this._buttonSprite.gameObject.active = true;
				this._bgSprite.color = new Color(1f, 1f, 1f, 1f);
				this._buttonTextLabel.alpha = 1f;
				this._buttonTextLabel.text = "Claim";
				this._handSprite.alpha = 1f;
				this._claimSprite.alpha = 0f;
			}
			break;
		}
	}
}
