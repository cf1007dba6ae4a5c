/*
 * Drops a sprite into place from above, holds it, then sinks and fades it until its GameObject is
 * destroyed. Start records the local position, lifts the sprite by inYOffsetStarPos and has iTween
 * move it back over inTime. ProcessCo switches currentState after inTime and again after lastTime
 * more, and Update uses that state each frame to fade in or to move down and fade out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteUpInDownOut : MonoBehaviour {

	public const int STATE_IN = 1;
	public const int STATE_LAST = 2;
	public const int STATE_OUT = 3;
	
	private Vector3 origPos;
	
	private UISprite _sprite;
	
	public float startAlpha = 0.1f;
	
	public float alphaStep = 0.1f;
	
	public int inYOffsetStarPos = 120;
	
	private float inTime = 0.33f;
	
	private float lastTime = 0.7f;
	
	public float outAlphaStep = 0.06f;
	
	public float outYStep = 0.4f;
	
	// Use this for initialization
	
	private int currentState = STATE_IN;

	void Start () {
		
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		
		// Resizes the sprite before its alpha and position are set.
		_sprite.MakePixelPerfect();
		
		_sprite.alpha = startAlpha;
		
		// Must be read before the offset is applied, because it is the tween's target.
		origPos = _sprite.transform.localPosition;
		
		_sprite.transform.localPosition = new Vector3( origPos.x, origPos.y + inYOffsetStarPos, origPos.z);
	
		iTween.MoveTo(_sprite.gameObject, iTween.Hash("position", origPos, "time", inTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
		StartCoroutine("ProcessCo");
	}
	
	IEnumerator ProcessCo(){
		currentState = STATE_IN;
		yield return new WaitForSeconds(inTime);
		currentState = STATE_LAST;
		yield return new WaitForSeconds(lastTime);
		currentState = STATE_OUT;			
	}
	
	// Update is called once per frame
	void Update () {
		switch(currentState){
			case STATE_IN:
				if(_sprite.alpha <= 1){
					_sprite.alpha += alphaStep;
				}
				break;
			case STATE_LAST:
				if(_sprite.alpha <= 1){
					_sprite.alpha += alphaStep;
				}
				break;
			case STATE_OUT:
				// outYStep is in local units per frame, so the sink speed follows the frame rate.
				_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x, _sprite.transform.localPosition.y - outYStep, _sprite.transform.localPosition.z);
				_sprite.alpha -= outAlphaStep;
				if(_sprite.alpha <= 0){
					GameObject.Destroy(gameObject);
				}
				break;
		}
	}
}
