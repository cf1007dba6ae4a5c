/*
 * Shows a dot of random size 12 to 24 within 120 units of a target, hides it for a random 5 to 14
 * frames, then eases it onto the target and destroys it at frame 40. SetTarget has to run before
 * Start, because Start places the dot around _targetPos.
 */
using UnityEngine;

public class FishPower_4_2_2 : MonoBehaviour {
	
	private const int START_POS_OFFSET = 120;
	private const int DELAY_FRAME_MIN = 5;
	private const int DELAY_FRAME_MAX = 15;
	private const int MAX_SIZE = 25;
	private const int MIN_SIZE = 12;
	
	private const int TOTAL_FRAME = 40;
	
	private Vector3 _targetPos;
	
	private int _frameIndex;
	private int _delayFrame;
	
    private UISprite _sprite;

	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		
		_delayFrame = Random.Range(DELAY_FRAME_MIN, DELAY_FRAME_MAX);
		
		this.transform.localPosition = new Vector3(_targetPos.x + Random.Range(-START_POS_OFFSET, START_POS_OFFSET), _targetPos.y + Random.Range(-START_POS_OFFSET, START_POS_OFFSET), 0.0f);
		int size = Random.Range(MIN_SIZE, MAX_SIZE);
		this.transform.localScale = new Vector3(size, size, 1.0f);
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
				// Each step covers 1/(frames left) of the gap, so the dot reaches the target at
				// frame 39 and the divisor never hits zero.
				Vector3 deltaV = (_targetPos - this.transform.localPosition) / (TOTAL_FRAME - _frameIndex);
				this.transform.localPosition += deltaV;
			}
		}
	}
	
	public void SetTarget(Vector3 v) {
		_targetPos = v;
	}
}
