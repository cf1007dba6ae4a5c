/*
 * Drives one map light that falls at ySpeed units per second and pulses its alpha between zero and
 * startupAlpha. It destroys itself once it drops below the manager's minPosY.
 */
using UnityEngine;

public class MapMoveLightsScript : MonoBehaviour {
	
	
	private int ySpeed;
	private float startupAlpha;
	private float alphaStep;
	private bool alphaDirection=true;
	
	private UISprite _sprite;
	
	/// <summary>
	/// Must run before Start, which applies startupAlpha to the sprite.
	/// </summary>
	public void InitParams(int ys,float sa,float ast){
		ySpeed=ys;
		startupAlpha=sa;
		alphaStep=ast;
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		_sprite=GetComponent(typeof(UISprite)) as UISprite;
		// Red is random while green, blue and alpha are full, so each light gets its own tint.
		_sprite.color=new Color(Random.Range(0f,1f),1,1,1);
		_sprite.alpha=startupAlpha;
		
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.localPosition=new Vector3(this.transform.localPosition.x,this.transform.localPosition.y-ySpeed*Time.deltaTime,this.transform.localPosition.z);
		if(this.transform.localPosition.y<MapMoveLightsManager.GetInstance().minPosY){
			Destroy(this.gameObject);
			return;
		}
		
		if(alphaDirection){
			_sprite.alpha-=alphaStep;
			if(_sprite.alpha<=0){
				alphaDirection=false;
			}
		}else{
			
			
			_sprite.alpha+=alphaStep;
			if(_sprite.alpha>=startupAlpha){
				alphaDirection=true;
			}
		}
		
	}
}
