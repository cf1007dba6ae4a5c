/*
 * Plays a four-image flipbook on a UISprite, changing image every eight Updates and growing 3
 * percent per frame. From index 3 it also fades, and it destroys its GameObject once the index
 * passes 4.
 */
using UnityEngine;

public class FishPower_5_2 : MonoBehaviour {
	private const int FRAME_GAP = 8;
	private const float SCALE_STEP = 1.03f;
	private const float ALPHA_STEP = 0.03f;
	private int frameIndex;
	private int spriteFrameIndex;
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		// Starting at 7 makes the first Update reach 8, index 1, so the first image is used
		// immediately.
		frameIndex = FRAME_GAP-1;
		_sprite.spriteName = "FishPower_5_40";
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		++frameIndex;
		spriteFrameIndex = frameIndex/FRAME_GAP;
		
		// Index 3 starts at frameIndex 24, the 17th Update.
		if (spriteFrameIndex > 2) {
			_sprite.alpha -= ALPHA_STEP;
		}
		
		// Index 5 arrives on the 33rd Update. The switch still runs once afterwards through the
		// default case.
		if (spriteFrameIndex > 4) {
			Destroy(this.gameObject);
		}
		
		switch (spriteFrameIndex) {
		case 1:
			_sprite.spriteName = "FishPower_5_40";
			_sprite.transform.localScale *= SCALE_STEP;
			break;
		case 2:
			_sprite.spriteName = "FishPower_5_41";
			_sprite.transform.localScale *= SCALE_STEP;
			break;
		case 3:
			_sprite.spriteName = "FishPower_5_42";
			_sprite.transform.localScale *= SCALE_STEP;
			break;
		case 4:
			_sprite.spriteName = "FishPower_5_43";
			// Resetting to 600 before multiplying keeps the scale at 618 for all eight Updates of
			// index 4, rather than compounding.
			_sprite.transform.localScale = new Vector3(600, 600, 1);
			_sprite.transform.localScale *= SCALE_STEP;
			break;
		default:
			_sprite.spriteName = "FishPower_5_43";
			_sprite.transform.localScale *= SCALE_STEP;
			break;
		}
	}
}
