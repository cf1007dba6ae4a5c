using UnityEngine;

/// <summary>
/// Stretches a rotated UISprite bar in two timed phases and then destroys it. Start converts start
/// width, height and two target widths into linear per-frame increments. Each target height keeps
/// the starting width-to-height ratio. Update applies phase one opaque and phase two with a fade.
/// The setters must run before Start.
/// </summary>
public class FishPower_5_3 : MonoBehaviour {
	private int startSizeX = 320;
	private int startSizeY = 26;
	
	private int endSizePhase1 = 250;
	private int endSizePhase2 = 300;
	
	private float scaleStep1 = 1.05f;
	private float scaleStep2 = 1.02f;
	private float alphaStep = 0.02f;
	
	private int PHASE_1_FRAME = 15;
	private int PHASE_2_FRAME = 15;

	private int _frameIndex;
	private float growStep1X;
	private float growStep1Y;
	private float growStep2X;
	private float growStep2Y;
	private int startRotation;
	
	private UISprite _sprite;
	private Vector3 targetPos;
	
	public void SetStartSize(int w, int h) {
		startSizeX = w;
		startSizeY = h;
	}

	public void SetAlphaStep(float a1) {
		alphaStep = a1;
	}
	
	public void SetEndSize(int ps1, int ps2) {
		endSizePhase1 = ps1;
		endSizePhase2 = ps2;
	}
	
	public void SetPhaseFrame(int f1, int f2) {
		PHASE_1_FRAME = f1;
		PHASE_2_FRAME = f2;
	}
	
	public void SetStartRotation(int sr) {
		startRotation = sr;
	}
	
	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3(startSizeX, startSizeY, 1.0f);
		this.transform.Rotate(new Vector3(0, 0, 1), startRotation);
		
		// Example: SetStartSize(100, 10), SetEndSize(200, 400) and SetPhaseFrame(10, 20) give (200
		// - 100) / 10 = 10 per frame.
		growStep1X = 1.0f*(endSizePhase1 - startSizeX) / PHASE_1_FRAME;
		// In that example, 200 * 10 / 100 = 20, so growStep1Y is (20 - 10) / 10 = 1.
		float targetSize2 = 1.0f*endSizePhase1 * startSizeY / startSizeX;
		growStep1Y = (targetSize2 - startSizeY) / PHASE_1_FRAME;
		
		// In that example, (400 - 200) / 20 = 10 wide per frame. The end height is 400 * 10 / 100
		// = 40, giving (40 - 20) / 20 = 1 per frame.
		growStep2X = 1.0f*(endSizePhase2 - endSizePhase1) / PHASE_2_FRAME;
		float targetSizeEnd = 1.0f*endSizePhase2 * startSizeY / startSizeX;
		growStep2Y = (targetSizeEnd - targetSize2) / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		++_frameIndex;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1.0f;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + growStep1X, _sprite.transform.localScale.y + growStep1Y, 1.0f);
		} else if (_frameIndex <= PHASE_1_FRAME + PHASE_2_FRAME){
			// Alpha drops by alphaStep for each of the PHASE_2_FRAME frames. The defaults 0.02 and
			// 15 end near 0.7.
			_sprite.alpha -= alphaStep;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + growStep2X, _sprite.transform.localScale.y + growStep2Y, 1.0f);
		} else {
			Destroy(this.gameObject);
		}
	}
}
