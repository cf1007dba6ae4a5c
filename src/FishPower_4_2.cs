/*
 * Plays a one-shot burst on a UISprite: it grows from 120 to 240 units over 50 frames at full
 * alpha while stepping through four sprite images, then fades out over 10 frames and destroys its
 * object.
 */
using UnityEngine;

public class FishPower_4_2 : MonoBehaviour {
	
	private const int STARTUP_SIZE = 120;
	private const int END_SIZE = 240;
	
	private const int PHASE_1_FRAME = 50;
	private const int PHASE_2_FRAME = 10;
	
	private const int FRAME_GAP = 15;
	
	private float scaleStep;
	private float alphaStep;
	
	private UISprite _sprite;
	private int _frameIndex;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1.0f);
		_sprite.alpha = 0.0f;
		
		// 120 units of growth over 50 frames gives 2.4 per frame, so the scale lands on 240 at
		// frame 50.
		scaleStep = 1.0f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		alphaStep = 1.0f / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		++_frameIndex;
		
		// Frames 1–14 give image 1, frames 15–29 give 2 and frames 30–44 give 3; from frame 45 the
		// cap holds 4.
		int spriteIndex = (_frameIndex+FRAME_GAP)/FRAME_GAP;
		if (spriteIndex > 4) {
			spriteIndex = 4;
		}
		_sprite.spriteName = "fishPower_4_2_2" + spriteIndex;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1.0f;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep, _sprite.transform.localScale.y + scaleStep, 1.0f);
		} else if (_frameIndex <= PHASE_1_FRAME + PHASE_2_FRAME){
			// Ten steps of 0.1 take alpha from 1 to 0 by frame 60, and frame 61 destroys the
			// object.
			_sprite.alpha -= alphaStep;
		} else {
			Destroy(this.gameObject);
		}
	}
}
