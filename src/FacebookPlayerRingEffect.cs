/*
 * Loops a ring pulse on a UISprite. Each frame lowers alpha by a step that shrinks, and grows the
 * scale by 1.5 percent. When alpha nears zero, it restores full alpha, the first step and the
 * sprite's native size.
 */
using UnityEngine;

public class FacebookPlayerRingEffect : MonoBehaviour {
	private UISprite _sprite;
	
	private const int MIN_SIZE = 80;
	private const int MAX_SIZE = 120;
	
	private const float ALPHA_INIT_STEP = 0.15f;
	private const float ALPHA_MIN_STEP = 0.02f;
	private const float ALPHA_MAGIC = 0.4f;
	
	private const float SCALE_STEP = 1.015f;
	
	private float alphaStep;
	
	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 1.0f;
		alphaStep = ALPHA_INIT_STEP;
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		_sprite.alpha -= alphaStep;
		// The step shrinks geometrically. From 0.15 it becomes 0.06, then 0.024, and the clamp
		// below then holds it at 0.02.
		alphaStep *= ALPHA_MAGIC;
		
		if (alphaStep < ALPHA_MIN_STEP) {
			alphaStep = ALPHA_MIN_STEP;
		}
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
		
		// MakePixelPerfect undoes the scale that was compounded frame by frame, so every pulse
		// starts from native size.
		if (_sprite.alpha <= 0.05f) {
			_sprite.alpha = 1.0f;
			alphaStep = ALPHA_INIT_STEP;
			_sprite.MakePixelPerfect();
		} else if (_sprite.alpha <= 0.2f) {
			// Once alpha is at or below 0.2, this runs every frame after the clamp. The rest of
			// the fade therefore goes at 0.01 per frame.
			alphaStep = ALPHA_MIN_STEP/2;
		}
	}
}
