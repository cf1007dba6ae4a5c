using UnityEngine;

/// <summary>
/// Shrinks a star sprite from three times TargetScale down to TargetScale while fading it in. Once
/// scaleAmt reaches 1, it notifies StagePassPanel that the star has finished and destroys itself.
/// </summary>
public class StarScaleInEffect : MonoBehaviour {

	private float scaleAmt=3f;
	private const float SCALE_STEP = 0.1f;
	
	private const float ALPHA_STEP = 0.05f;
	
	private  float alphaAmt;
	
	private 	Vector3 targetScale;
	
	public Vector3 TargetScale{
		set{targetScale = value;}
		get{
			return targetScale;
		}
	}
	
	private 	UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = (UISprite)GetComponent(typeof(UISprite));
		
	}
	
	// Update is called once per frame
	void Update () {
		scaleAmt-=SCALE_STEP;
		// Alpha rises from 0 at scaleAmt 3 to 1 at scaleAmt 1. For example, after 10 frames
		// scaleAmt is 2 and alpha is 0.5.
		alphaAmt = (3f - scaleAmt)/2f;
		if(scaleAmt<=1)
		{
			StagePassPanel.GetInstance().StageStarScaleFinish();
			Destroy(gameObject);
		}
		_sprite.alpha = alphaAmt;
		transform.localScale = new Vector3(targetScale.x*scaleAmt,targetScale.y*scaleAmt,targetScale.z*scaleAmt);
	}
}
