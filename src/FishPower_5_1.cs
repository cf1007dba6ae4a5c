/*
 * Plays a flipbook on a UISprite. Every three Update calls it switches to the next numbered image
 * and sets a fixed square scale. The scale shrinks 10 units per image from 420 to 300 and then
 * holds. Once the image index passes 20, the GameObject is destroyed.
 */
using UnityEngine;

public class FishPower_5_1 : MonoBehaviour {
	/// <summary>
	/// spriteFrameIndex is frameIndex / 3 using integer division, so each image lasts three
	/// Updates.
	/// </summary>
	private const int FRAME_GAP = 3;
	private int frameIndex;
	private int spriteFrameIndex;
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		// Starting at 2 means the first Update reaches 3, which is index 1. The first image and
		// its 420 scale appear at once instead of after three frames.
		frameIndex = FRAME_GAP-1;
		// Shows the first image at native size until the first Update sets the explicit scale.
		_sprite.spriteName = "FishPower_5_01";
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		++frameIndex;
		spriteFrameIndex = frameIndex/FRAME_GAP;
		
		// Index 21 is first reached at frameIndex 63, on the 61st Update. Destroy does not end
		// this Update, so the switch below still runs once more.
		if (spriteFrameIndex > 20) {
			Destroy(this.gameObject);
		}
		
		// Cases 1 to 13 step the scale down by 10 units, from 420 to 300. After that only the
		// image name changes.
		switch (spriteFrameIndex) {
		case 1:
			_sprite.spriteName = "FishPower_5_01";
			_sprite.transform.localScale = new Vector3(420, 420, 1);
			break;
		case 2:
			_sprite.spriteName = "FishPower_5_02";
			_sprite.transform.localScale = new Vector3(410, 410, 1);
			break;
		case 3:
			_sprite.spriteName = "FishPower_5_03";
			_sprite.transform.localScale = new Vector3(400, 400, 1);
			break;
		case 4:
			_sprite.spriteName = "FishPower_5_04";
			_sprite.transform.localScale = new Vector3(390, 390, 1);
			break;
		case 5:
			_sprite.spriteName = "FishPower_5_05";
			_sprite.transform.localScale = new Vector3(380, 380, 1);
			break;
		case 6:
			_sprite.spriteName = "FishPower_5_06";
			_sprite.transform.localScale = new Vector3(370, 370, 1);
			break;
		case 7:
			_sprite.spriteName = "FishPower_5_07";
			_sprite.transform.localScale = new Vector3(360, 360, 1);
			break;
		case 8:
			_sprite.spriteName = "FishPower_5_08";
			_sprite.transform.localScale = new Vector3(350, 350, 1);
			break;
		case 9:
			_sprite.spriteName = "FishPower_5_09";
			_sprite.transform.localScale = new Vector3(340, 340, 1);
			break;
		case 10:
			_sprite.spriteName = "FishPower_5_10";
			_sprite.transform.localScale = new Vector3(330, 330, 1);
			break;
		case 11:
			_sprite.spriteName = "FishPower_5_11";
			_sprite.transform.localScale = new Vector3(320, 320, 1);
			break;
		case 12:
			_sprite.spriteName = "FishPower_5_12";
			_sprite.transform.localScale = new Vector3(310, 310, 1);
			break;
		case 13:
			_sprite.spriteName = "FishPower_5_13";
			// From index 13 on, the scale stays at 300.
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 14:
			_sprite.spriteName = "FishPower_5_14";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 15:
			_sprite.spriteName = "FishPower_5_15";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 16:
			_sprite.spriteName = "FishPower_5_16";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 17:
			_sprite.spriteName = "FishPower_5_17";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 18:
			_sprite.spriteName = "FishPower_5_18";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 19:
			_sprite.spriteName = "FishPower_5_19";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 20:
			_sprite.spriteName = "FishPower_5_20";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		// Reached only on the Update that also schedules destruction.
		case 21:
			_sprite.spriteName = "FishPower_5_21";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 22:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 23:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 24:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 25:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 26:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 27:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 28:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 29:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		case 30:
			_sprite.spriteName = "FishPower_5_22";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		default:
			_sprite.spriteName = "FishPower_5_20";
			_sprite.transform.localScale = new Vector3(300, 300, 1);
			break;
		}
	}
}
