/*
 * Plays a one-shot burst on a UISprite. Over 12 frames it grows from 20 to 240 units at full
 * opacity. Over the next 30 frames it fades while spinning, and then it destroys its GameObject.
 */
using UnityEngine;

public class FishPower_4_3 : MonoBehaviour {
	
	private const int STARTUP_SIZE = 20;
	private const int END_SIZE = 240;
	
	private const int PHASE_1_FRAME = 12;
	private const int PHASE_2_FRAME = 30;
	
	private const int ROTATE_SPEED = 80;
	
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
		
		// (240 - 20) / 12 ≈ 18.33 units per frame.
		scaleStep = 1.0f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		alphaStep = 1.0f / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		++_frameIndex;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1.0f;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep, _sprite.transform.localScale.y + scaleStep, 1.0f);
		} else if (_frameIndex <= PHASE_1_FRAME + PHASE_2_FRAME){
			_sprite.alpha -= alphaStep;
			// The spin scales with Time.deltaTime, so it turns at 80 degrees per second. The fade
			// and the phase lengths are counted in frames, so how far it turns depends on the
			// frame rate.
			this.transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
		} else {
			Destroy(this.gameObject);
		}
	}
}
