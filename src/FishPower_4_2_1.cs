/*
 * Shows a streak at a random point within 120 units of a target, turned along the line to it, and
 * hides it for a random 5 to 14 frames. It then slides onto the target while shrinking and is
 * destroyed at frame 40. SetTarget has to run before Start, since Start places and rotates the
 * streak relative to _targetPos.
 */
using UnityEngine;

public class FishPower_4_2_1 : MonoBehaviour {
	
	private const int START_POS_OFFSET = 120;
	private const int DELAY_FRAME_MIN = 5;
	private const int DELAY_FRAME_MAX = 15;
	private const int MAX_SIZE_X = 240;
	private const int MIN_SIZE_X = 180;
	private const int MAX_SIZE_Y = 30;
	private const int MIN_SIZE_Y = 20;
	
	private const int TOTAL_FRAME = 40;
	
	private const float SIZE_SCALE = 0.95f;
	
	private Vector3 _targetPos;
	
	private int _frameIndex;
	private int _delayFrame;
    private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		
		_delayFrame = Random.Range(DELAY_FRAME_MIN, DELAY_FRAME_MAX);
		
		int offsetX = Random.Range(-START_POS_OFFSET, START_POS_OFFSET);
		int offsetY = Random.Range(-START_POS_OFFSET, START_POS_OFFSET);
		
		// A zero x offset would make deltaV.x zero in the Atan division below.
		if (offsetX == 0) {
			offsetX = 1;
		}
		
		this.transform.localPosition = new Vector3(_targetPos.x - offsetX, _targetPos.y - offsetY, 0.0f);
		Vector3 deltaV = this.transform.localPosition - _targetPos;
		if (deltaV.x >= 0) {
			this.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan( deltaV.y / deltaV.x ) * 180 / Mathf.PI);
		} else {
			// Atan only spans -90 to 90 degrees, so subtracting 180 turns the x axis to follow a
			// leftward deltaV.
			this.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan( deltaV.y / deltaV.x ) * 180 / Mathf.PI - 180);
		}
		
		this.transform.localScale = new Vector3(Random.Range(MIN_SIZE_X, MAX_SIZE_X), Random.Range(MIN_SIZE_Y, MAX_SIZE_Y), 1.0f);
        _sprite = this.GetComponent(typeof(UISprite)) as UISprite;
        _sprite.alpha = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		++_frameIndex;
		
		if (_frameIndex <= _delayFrame) {
		} else {
			if (_frameIndex >= TOTAL_FRAME) {
				Destroy(this.gameObject);
			} else {
                _sprite.alpha = 1.0f;
				// Moving 1/(frames left) of the remaining gap each frame lands on the target at
				// frame 39, one frame before the divisor would reach zero.
				Vector3 deltaV = (_targetPos - this.transform.localPosition) / (TOTAL_FRAME - _frameIndex);
				this.transform.localPosition += deltaV;
				// With a delay of 10 the streak moves on frames 11 to 39, so its scale ends near
				// 0.95^29 ≈ 0.23 of the start.
				this.transform.localScale *= SIZE_SCALE;
			}
		}
	}
	
	public void SetTarget(Vector3 v) {
		_targetPos = v;
	}
}
