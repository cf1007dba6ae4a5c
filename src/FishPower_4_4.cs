/*
 * Plays a configurable grow-then-fade burst. The setters must run before Start, which reads sizes,
 * rotation and sprite name once to set up the sprite and the linear growth step. Update grows the
 * sprite linearly in phase one. In phase two it fades while scaling multiplicatively, then
 * destroys the GameObject.
 */
using UnityEngine;

public class FishPower_4_4 : MonoBehaviour {
	
	private const int ROTATE_SPEED = 30;
	
	private float scaleStep;
	private int startUpRotate;
	private string spriteName;
	
	private int STARTUP_SIZE = 20;
	private int END_SIZE = 300;
	
	private float alphaStep = 0.02f;
	
	private int PHASE_1_FRAME = 12;
	private int PHASE_2_FRAME = 20;
	
	private float phase2SacleStep = 1.02f;
	
	private UISprite _sprite;
	private int _frameIndex;

	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		// spriteName has to be given through SetSpriteName before Start. An empty string keeps the
		// sprite's existing image.
		if (!spriteName.Equals(string.Empty)) {
			_sprite.spriteName = spriteName;
		}
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1.0f);
		_sprite.alpha = 0.0f;
		
		// With the defaults, (300 - 20) / 12 ≈ 23.33 units per frame.
		scaleStep = 1.0f*(END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		this.transform.Rotate(new Vector3(0, 0, 1), startUpRotate);
	}
	
	// Update is called once per frame
	void Update () {
		++_frameIndex;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1.0f;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep, _sprite.transform.localScale.y + scaleStep, 1.0f);
		} else if (_frameIndex <= PHASE_1_FRAME + PHASE_2_FRAME){
			_sprite.alpha -= alphaStep;
			// Defaults give 2 percent growth and a fade of 0.02 per frame. After 20 frames alpha
			// is about 0.6 when the object is destroyed.
			_sprite.transform.localScale *= phase2SacleStep;
		} else {
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// These values only matter if set before Start, which turns them into the starting scale and
	/// the growth step.
	/// </summary>
	public void SetSize(int s, int e) {
		STARTUP_SIZE = s;
		END_SIZE = e;
	}
	
	public void SetRotate(int r) {
		startUpRotate = r;
	}
	
	public void SetSpriteName(string s) {
		spriteName = s;
	}
	
	public void SetFrameCount(int p1, int p2) {
		PHASE_1_FRAME = p1;
		PHASE_2_FRAME = p2;
	}
	
	public void SetPhase2ScaleFactor(float f) {
		phase2SacleStep = f;
	}
	
	public void SetAlphaStep(float f) {
		alphaStep = f;
	}
}
