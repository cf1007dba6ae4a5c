/*
 * Bobs a sprite 5 units up and down while sniffing is on. Sniff(true) starts a chain of 0.2-second
 * MoveTo tweens between origPosition raised by 5 and origPosition. The two completion callbacks
 * start each other's leg. Sniff(false) lets the current leg finish, then the chain stops wherever
 * that leg ended. origPosition is captured in Start, so Sniff needs Start to have run.
 */
using UnityEngine;

public class WenHaoSniff : MonoBehaviour {

	private float tweenTime;
	private UISprite _sprite;
	private float rotateSpeed;
	private Vector3 origPosition;
	private bool sniff;
	
	private Vector3 scaleMin = new Vector3(120, 84, 1);
	private Vector3 scaleMax = new Vector3(130, 91, 1);
	
	// Use this for initialization
	void Start () {
		tweenTime = 0.2f;
		rotateSpeed = 100;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		origPosition = transform.localPosition;
		
		sniff = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(sniff){
		}
	}
	
	/// <summary>
	/// Once either is called, these two tweens call each other with no stop flag, pulsing between
	/// scaleMin and scaleMax every 0.2 seconds.
	/// </summary>
	void FadeInFinish(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleMin, "time", tweenTime, "islocal", true, "onComplete", "FadeOutFinish", "onCompleteTarget", gameObject));
	}
	
	void FadeOutFinish(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleMax, "time", tweenTime, "islocal", true, "onComplete", "FadeInFinish", "onCompleteTarget", gameObject));
	}
	
	void MoveUpFinish(){
		// Checked after every leg, which is how Sniff(false) ends the loop.
		if(!sniff){
			return;
		}
			
		iTween.MoveTo(gameObject, iTween.Hash("position", origPosition, "time", tweenTime, "islocal", true, "onComplete", "MoveDownFinish", "onCompleteTarget", gameObject));
	}
	
	void MoveDownFinish(){
		if(!sniff){
			return;
		}
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(origPosition.x, origPosition.y + 5, origPosition.z), "time", tweenTime, "islocal", true, "onComplete", "MoveUpFinish", "onCompleteTarget", gameObject));
	}
	
	public void Sniff(bool f){
		sniff = f;
		
		if(f){
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(origPosition.x, origPosition.y + 5, origPosition.z), "time", tweenTime, "islocal", true, "onComplete", "MoveUpFinish", "onCompleteTarget", gameObject));
		}
		else{
		}
	}
}
