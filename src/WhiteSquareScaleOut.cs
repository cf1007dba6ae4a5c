using UnityEngine;

public class WhiteSquareScaleOut : MonoBehaviour {

	//透明度每回合减少量
	private const float ALPHA_STEP = 0.04f;
	
	//尺寸每回合缩小量
	private const float SCALE_STEP = 0.04f;
	
	private 	UISprite _sprite;
	//缩放倍数
	private float scaleAmt = 1;
	//透明度
	private float alphaAmt = 1;
	
	private Vector3 origScale;
	// Use this for initialization
	void Start () {
		origScale = transform.localScale;
		_sprite = (UISprite)GetComponent(typeof(UISprite));
	}
	
	// Update is called once per frame
	void Update () {
		scaleAmt +=SCALE_STEP;
		alphaAmt -=ALPHA_STEP;
		if(alphaAmt<=0)
		{
			Destroy(gameObject);
		}
		transform.localScale = new Vector3(origScale.x*scaleAmt,origScale.y*scaleAmt,origScale.z*scaleAmt);
		_sprite.alpha = alphaAmt;
	}
}
