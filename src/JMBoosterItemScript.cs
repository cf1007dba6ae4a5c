/*
 * Shows the state of one booster slot using three child sprites: background, numIcon and duihao.
 * The panel sets the state through SetLocked, and a click passes this slot's bIndex back to the
 * panel.
 */
using UnityEngine;

public class JMBoosterItemScript : MonoBehaviour
{
	public int bIndex = 1;

	private UISprite _sprite;

	private UISprite _numSprite;

	private UISprite _duihaoSprite;

	private void Start()
	{
		// Children are looked up by name once. Start must run before SetLocked, or these fields
		// are still null.
		this._sprite = base.transform.FindChild("background").GetComponent(typeof(UISprite)) as UISprite;
		this._numSprite = base.transform.FindChild("numIcon").GetComponent(typeof(UISprite)) as UISprite;
		this._duihaoSprite = base.transform.FindChild("duihao").GetComponent(typeof(UISprite)) as UISprite;
	}

	private void Update()
	{
	}

	/// <summary>
	/// When locked, shows the lock image and hides both overlays. When unlocked, picks the image by
	/// bIndex, and e then shows either the duihao sprite or the "BoostNum+" number sprite.
	/// </summary>
	public void SetLocked(bool l, bool e)
	{
		if (l)
		{
			this._sprite.spriteName = "propsLock";
			this._numSprite.alpha = 0f;
			this._duihaoSprite.alpha = 0f;
		}
		else
		{
			this._sprite.spriteName = "propsBoost" + this.bIndex.ToString();
			this._numSprite.alpha = 1f;
			this._duihaoSprite.alpha = 0f;
			if (e)
			{
				this._numSprite.spriteName = "propsBoostNum1";
				this._numSprite.alpha = 0f;
				this._duihaoSprite.alpha = 1f;
			}
			else
			{
				this._numSprite.spriteName = "BoostNum+";
				this._numSprite.alpha = 1f;
				this._duihaoSprite.alpha = 0f;
			}
		}
	}

	/// <summary>
	/// The panel decides whether a click opens anything.
	/// </summary>
	private void OnClick()
	{
		JMBoosterPanel.GetInstance().NotifyBoosterItemClicked(this.bIndex);
	}
}
