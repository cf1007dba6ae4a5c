/*
 * Runs a prize wheel. A click starts a spin if a free spin is ready or the player pays diamonds;
 * Update then turns the pointer and slows it each frame. When it stops, the pointer's final angle
 * picks one of twelve prizes to grant and announce. The _speeding flag ties these steps together:
 * it blocks new clicks during a spin and gates Update's work.
 */
using System;
using UnityEngine;

public class SpinButton:MonoBehaviour
{
	public const int MAX_SPEED = 400;			//最大转速为400度/每单位时间(即是每秒)
	public const int MIN_SPEED = 300;			//最小转速为300度/每单位时间(即是每秒)
	/// <summary>
	/// Deceleration in degrees per second squared: a spin starting at 360 lasts 12 s and turns
	/// about 360²/(2·30) = 2160 degrees, six full turns.
	/// </summary>
	public const float ACC = 30f;
	
	public UISprite _priceIconSprite;
	public UISprite _pointerSprite;
	public UILabel _buttonLabel;
	private float speed;			//当前帧转速
	private bool _speeding;
	
	void Start()
	{
		UpdateStatus();
	}
	
	public void UpdateStatus()
	{
		// With no price icon the label is centred at x 0; when the icon shows, the label moves to
		// x -17 beside it.
		if(SpinManager.GetInstance().IsFreeSpinReady())
		{
			_priceIconSprite.alpha = 0;
			_buttonLabel.text = "FREE";
			_buttonLabel.transform.localPosition = new Vector3(0,_buttonLabel.transform.localPosition.y, _buttonLabel.transform.localPosition.z);
		}
		else
		{
			_priceIconSprite.alpha = 1;
			_buttonLabel.text = SpinManager.SPIN_COST.ToString();
			_buttonLabel.transform.localPosition = new Vector3(-17f,_buttonLabel.transform.localPosition.y, _buttonLabel.transform.localPosition.z);			
		}
	}
	
	void Update()
	{
		if(_speeding)
		{
			// Rotates about -z, so the pointer turns clockwise on screen and its z angle falls.
			_pointerSprite.transform.Rotate (new Vector3 (0, 0, -1), speed * Time.deltaTime);

			speed -= ACC * Time.deltaTime;

			// The last frame can push speed slightly below zero; only the sign matters here. The
			// button is refreshed before the prize is granted, so it matches the current free-spin
			// state.
			if(speed <= 0)
			{
				_speeding = false;
				UpdateStatus();
				CheckSpinResult();
				MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_SPIN_STOP,100,3);
				
			}
		}
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();

		// Ignores clicks during a spin, though the click sound has already played.
		if(_speeding)
			return;
		
		//FreeSpin.
		if(SpinManager.GetInstance().IsFreeSpinReady())
		{
			StartSpin();
			SpinManager.GetInstance().UpdateSpinTime();
		}
		else	//Player should pay for the spin.
		{
			// Without enough diamonds the player is sent to the purchase prompt and no spin
			// starts; otherwise the cost is taken after the spin begins.
			if(UserManager.GetInstance().Diamonds<SpinManager.SPIN_COST)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}
			
			StartSpin();
			UserManager.GetInstance().UseDiamonds(SpinManager.SPIN_COST);
		}		
	}
	
	private void StartSpin()
	{
		_speeding = true;
		// The integer overload of Range excludes the max, so the start speed is a whole number
		// from 300 to 399.
		speed = UnityEngine.Random.Range(MIN_SPEED, MAX_SPEED);
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_SPIN_START,100,3);
	}
	
	void CheckSpinResult()
	{
		Debug.Log("a="+_pointerSprite.transform.localRotation.eulerAngles.z);
		int gIdx=1;
		
		// eulerAngles.z lies in [0, 360). Thresholds are checked from high to low, so each range's
		// lower bound picks the sector: for example, 290 falls in [285, 321.6) and gives sector 3,
		// three lives.
		float iRotation =_pointerSprite.transform.localRotation.eulerAngles.z;

		// Sector 1 spans the zero point: angles of 348 or more and angles below 12 both map to it.
		if (iRotation >= 348) { gIdx = 1;}
		else if( iRotation >= 321.6f )  {  gIdx = 2;	} 
		else if( iRotation >= 285 )  {  gIdx = 3;	} 
		else if( iRotation >= 260 )  {  gIdx = 4;	} 
		else if( iRotation >= 223 )  {  gIdx = 5;	} 
		else if( iRotation >= 197 )  {  gIdx = 6;	} 
		else if( iRotation >= 163 )  {  gIdx = 7;	} 
		else if( iRotation >= 136 )  {  gIdx = 8;	}
		else if( iRotation >= 100 )  {  gIdx = 9;	}
		else if( iRotation >= 75 )  {  gIdx = 10;	}
		else if( iRotation >= 38 )  {  gIdx = 11;	}
		else if( iRotation >= 12 )  {  gIdx = 12;	} 
		else{ gIdx = 1; }
		
		// Each sector grants its prize, then shows a flash window with the same bonus type and
		// amount.
		switch (gIdx)
		{
		case 1:
			UserManager.GetInstance().AddDiamonds(3);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_DIAMOND, 3);	
			break;
		case 2:
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 1);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_PROP1, 1);	
			break;
		case 3:
			LifeManager.GetInstance().AddLife(3);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_LIFE, 3);
			break;
		case 4:
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(4, 3);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_PROP4, 3);		
			break;
		case 5:
			LifeManager.GetInstance().AddLife(6);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_LIFE, 6);		
			break;	
		case 6:
			UserManager.GetInstance().AddCorns(300);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_COINS, 300);			
			break;
		case 7:
			LifeManager.GetInstance().AddLife(5);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_LIFE, 5);		
			break;
		case 8:
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, 1);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_PROP2, 1);	
			break;
		case 9:
			LifeManager.GetInstance().AddLife(1);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_LIFE, 1);	
			break;			
		case 10:
			UserManager.GetInstance().AddDiamonds(8);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_DIAMOND, 8);		
			break;
		case 11:
			UserManager.GetInstance().AddCorns(200);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_COINS, 200);			
			break;
		case 12:
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(3, 1);
			MessageWindow.GetInstance().ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_PROP3, 1);		
			break;						
		}
	}
}
