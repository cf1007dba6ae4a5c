/*
 * Keeps four on/off boost choices, all on at start, and shows each as a switch sprite plus their
 * summed price in a label. NotifySwitchClick flips one choice by its number, then
 * UpdateSwitchStatus redraws every switch and the total, so display and state stay in step. The
 * read-only properties expose the choices to other code.
 */
using UnityEngine;

public class BoostPanel:MonoBehaviour
{
	/// <summary>
	/// Set in Start, so GetInstance returns null until some panel's Start has run, and a later
	/// panel replaces an earlier one.
	/// </summary>
	private static BoostPanel _instnace;
	
	public UISprite switch1;
	public UISprite switch2;
	public UISprite switch3;
	public UISprite switch4;
	public UILabel totalPriceLabel;

	private bool _scoreFactorSelected = true;
	private bool _10SecondsSelected = true;
	private bool _brushSelected = true;
	private bool _bombSelected = true;

	private int price1 = 200;
	private int price2 = 200;
	private int price3 = 150;
	private int price4 = 150;

	void Start()
	{
		_instnace = this;
		UpdateSwitchStatus();
	}

	void Update()
	{
		
	}
	
	public static BoostPanel GetInstance()
	{
		return _instnace;
	}

	/// <summary>
	/// Adds the price of each selected boost: all four on gives 200+200+150+150 = 700, and turning
	/// the brush off leaves 550.
	/// </summary>
	public int TotalPrice
	{
		get{
			int totalPrice = 0;
			if(_scoreFactorSelected)
			{
				totalPrice += price1;
			}
						
			if(_10SecondsSelected)
			{
				totalPrice += price2;
			}

			if(_brushSelected)
			{
				totalPrice += price3;
			}

			if(_bombSelected)
			{
				totalPrice += price4;
			}
			return totalPrice;
		}
	}
	
	public bool ScoreFactorSelected
	{
		get{return _scoreFactorSelected;}
	}
	
	public bool MoreSecondsSelected
	{
		get{return _10SecondsSelected;}
	}
	
	public bool BrushSelected
	{
		get{return _brushSelected;}
	}
	
	public bool BombSelected
	{
		get{return _bombSelected;}
	}

	/// <summary>
	/// Index 1 to 4 picks the switch; any other index toggles nothing but still refreshes the
	/// display and plays the sound.
	/// </summary>
	public void NotifySwitchClick(int index)
	{
		switch(index)
		{
		case 1:
				_scoreFactorSelected = !_scoreFactorSelected;
			break;

		case 2:
				_10SecondsSelected = !_10SecondsSelected;
			break;
				
		case 3:
				_brushSelected = !_brushSelected;
			break;

		case 4:
				_bombSelected = !_bombSelected;
			break;
		}
		
		UpdateSwitchStatus();
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_USE_CORNS, 2, 1);
	}

	private void UpdateSwitchStatus()
	{
		if(_scoreFactorSelected)
		{
			switch1.spriteName = "switchOn";
		}
		else
		{		
			switch1.spriteName = "switchOff";
		}
		
		if(_10SecondsSelected)
		{
			switch2.spriteName = "switchOn";
		}
		else
		{		
			switch2.spriteName = "switchOff";
		}
		
		if(_brushSelected)
		{
			switch3.spriteName = "switchOn";
		}
		else
		{		
			switch3.spriteName = "switchOff";
		}
		
		if(_bombSelected)
		{
			switch4.spriteName = "switchOn";
		}
		else
		{		
			switch4.spriteName = "switchOff";
		}
		
		// Flags each sprite so NGUI redraws it with its new sprite name.
		switch1.MarkAsChanged();
		switch2.MarkAsChanged();
		switch3.MarkAsChanged();
		switch4.MarkAsChanged();

		totalPriceLabel.text = TotalPrice.ToString();
	}

}
