using UnityEngine;

public class StarScaleOutEffect : MonoBehaviour {

	//三角形扩散星星每帧透明度增加量
	private const float ALPHA_STEP = 0.1f;
	//三角形扩散星星最后伸缩到的值
	private const float SCALE_STEP = 0.1f;
	
	private 	UISprite _sprite;
	private Vector3 origScale;
	//三角形扩散星星大小因子
	private float scaleAmt = 1f;
	//三角形扩散星星透明度
	private float alphaAmt = 1f;
	// Use this for initialization
	void Start () {
		//取得三角形扩散星星原始大小
		origScale = transform.localScale;
		// origScale was read before this scale override, so it keeps the object's own scale.
		_sprite = (UISprite)GetComponent(typeof(UISprite));
		//初始化时变得巨大
		_sprite.transform.localScale = new Vector3(200,200,1);
		//令其几乎透明
		_sprite.alpha = 0.1f;
		//令其开始伸缩动画
		iTween.ScaleTo(gameObject,iTween.Hash("scale", new Vector3(32, 32, 1),
				"time",0.25f,
				"islocal",true,
				"onComplete","ScaleTweenCompleteHandle",
				"onCompleteTarget",gameObject
		));
	}
	
	//伸缩结束后执行:
	//1.更新星星显示效果,2.销毁本动画对象
	private void ScaleTweenCompleteHandle()
	{
		// Star display refreshes only once the scale-in ends, then the effect removes itself.
		GameTopBannerView.GetInstance().UpdateStarVisibility();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Per frame, not per second: from 0.1 it reaches 1.0 after nine frames, about 0.15 s at 60
		// fps.
		_sprite.alpha += ALPHA_STEP;
	}
}
