/*
 * Eases this object's local x toward the nearest of five slots 640 apart, leftward of where Start
 * found it, pausing while NotifyStageVectorPressed reports a press.
 */
using UnityEngine;

public class StageTopGridScript : MonoBehaviour {

	bool _pressed = false;

	private Vector3 _origPos;
	private static StageTopGridScript _instance;
	private float _shiftAmtFactor = 0.1f;
	public static StageTopGridScript GetInstance(){
		return _instance;
	}	
	// Use this for initialization
	void Start () {
		_origPos = this.transform.localPosition;
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (_pressed) {
			return;
		}
		float d = GetTargetPos() - transform.localPosition.x;
		// Each frame closes a tenth of the gap: 400 units away moves 40.
		transform.localPosition = new Vector3(transform.localPosition.x + d * _shiftAmtFactor,
		                                      transform.localPosition.y,
		                                      transform.localPosition.z);
	}
	public void NotifyStageVectorPressed(bool p){
		_pressed = p;
	}
	public float GetTargetPos(){
		float d = transform.localPosition.x - _origPos.x;
		// Cut points lie halfway between slots: an offset of -500 fails > -320 but passes > -960,
		// so it targets -640.
		if (d > -320){
			return _origPos.x;
		}else if(d > -960){
			return _origPos.x - 640;
		}else if(d > -1600){
			return _origPos.x - 1280;
		}else if(d > -2240){
			return _origPos.x-1920;
		}else{
			return _origPos.x - 2560;
		}
	}
}
