/*
 * Controls one booster button: it shows the booster or a lock icon, shows a count or a plus badge,
 * darkens while pressed or selected, and reports clicks to GameBottomBannerView with its
 * boosterIndex. Start finds the count label and the badge background as siblings under the parent.
 */
using UnityEngine;

public class KingBoosterItemScript : MonoBehaviour {
	
	public int boosterIndex=1;
	public UILabel _countLabel;
	
	private UISprite _bgSprite;
	private UISprite _sprite;
	private UISprite _boostSprite;
	
	// Use this for initialization
	void Start () {
		// _sprite and _boostSprite come from the same lookup on this object, so color and
		// sprite-name changes land on one sprite.
		_sprite=GetComponent( typeof(UISprite) ) as UISprite;
		_countLabel=transform.parent.FindChild( "countLabel" ).GetComponent( typeof(UILabel) ) as UILabel;	
		
		_bgSprite=transform.parent.FindChild( "Sprite (BoostNumBg)" ).GetComponent( typeof(UISprite) ) as UISprite;
		
		_boostSprite=GetComponent( typeof(UISprite) ) as UISprite;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void SetSelected(bool s)
	{
		if ( s==true )
		{
			_sprite.color=new Color(0.4f, 0.4f, 0.4f, 1.0f);
		}
		else
		{
			_sprite.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
	
	/// <summary>
	/// Unlocking only swaps the icon, for example index 3 gives "props3", and does not restore the
	/// label or badge alpha; a later SetNumber call does that.
	/// </summary>
	public void SetLock(bool l)
	{
		if (l)
		{
			_countLabel.alpha=0.0f;
			_bgSprite.alpha=0.0f;
			_boostSprite.spriteName="propsLock";
		}
		else
		{
			_boostSprite.spriteName="props"+boosterIndex;
		}
		
	}
	
	
	
	public void SetNumber(int n)
	{
		// Zero or negative counts hide the number and show the plus badge instead.
		if (n>0)
		{
			_countLabel.alpha=1.0f;
			_countLabel.text=n.ToString();
			_bgSprite.alpha=1.0f;
			_bgSprite.spriteName = "BoostNumBg";
		}
		else
		{
			_countLabel.alpha=0.0f;
			_bgSprite.alpha=1.0f;
			_bgSprite.spriteName = "BoostNum+";
		}
	}
	
	void OnClick()
	{
		GameBottomBannerView.GetInstance().NotifyBoosterClicked(boosterIndex);
	}
	
	/// <summary>
	/// Releasing always restores white, whatever SetSelected last applied.
	/// </summary>
	void OnPress (bool p) 
	{	
		if (p==true)
		{
			_sprite.color=new Color(0.4f, 0.4f, 0.4f, 1.0f);
		}
		else
		{
			_sprite.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
}
