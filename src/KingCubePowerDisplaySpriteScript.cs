/*
 * Animates a UISprite through numbered frames of a strip chosen by PowerType, advancing one frame
 * every fifth Update.
 */
using UnityEngine;

public class KingCubePowerDisplaySpriteScript : MonoBehaviour
{	
	public const int RATE_CONTROL_GAP=5;
	public const int POWER_BOMB_FRAME_MAX=15;
	public const int POWER_ROW_FRAME_MAX=5;
	public const int POWER_COLUM_FRAME_MAX=6;
	public const int POWER_TYPE_FRAME_MAX=16;

	private UISprite _sprite;
	private int frameIndex;
	private int rateControl;
	
	/// <summary>
	/// Valid strips are 1, 2, 3 and 5. Any other value leaves the sprite unchanged.
	/// </summary>
	private int powerType=1;
	public int PowerType
	{
		set { powerType=value; }
	}
	
	// Use this for initialization
	void Start ()
	{
		_sprite=GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_sprite.depth=100;
	}
	
	// Update is called once per frame
	void Update ()
	{
		rateControl++;
		
		// This passes when rateControl is 1, 6, 11 and so on, so the first Update already advances
		// a frame.
		if ( (rateControl%RATE_CONTROL_GAP)!=1)
		{
			return;
		}
		
		switch(powerType)
		{
			case 1:
				// A two-digit index is appended, so frame 3 gives "yellow_00003", and the index
				// wraps after the strip's frame count.
				_sprite.spriteName="yellow_000"+frameIndex.ToString("00");
				frameIndex++;
				if (frameIndex>=POWER_BOMB_FRAME_MAX)
				{
					frameIndex=0;
				}						
				break;
			case 2:
				_sprite.spriteName="red_000"+frameIndex.ToString("00");
				frameIndex++;
				if (frameIndex>=POWER_ROW_FRAME_MAX)
				{
					frameIndex=0;
				}						
				break;
			case 3:
				_sprite.spriteName="blue_000"+frameIndex.ToString("00");
				frameIndex++;
				if (frameIndex>=POWER_COLUM_FRAME_MAX)
				{
					frameIndex=0;
				}						
				break;
			case 5:
				_sprite.spriteName="dark_000"+frameIndex.ToString("00");
				frameIndex++;
				if (frameIndex>=POWER_TYPE_FRAME_MAX)
				{
					frameIndex=0;
				}						
				break;				
		}
		// The sprite is resized to match the newly named frame.
		_sprite.MakePixelPerfect();
	}
}
