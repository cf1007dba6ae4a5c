/*
 * Plays a short spinning light burst. On start the sprite is set to 0.8 alpha and depth 130. It
 * then grows from scale 10 to 80 over 0.08 s, shrinks to 1 over 0.16 s, and destroys itself.
 */
using UnityEngine;

public class SuperPowerLightScript : MonoBehaviour {

	//旋转速度
	private const int ROTATE_SPEED = 300;
	
	private const float TWEEN_TIME_1 = 0.08f;
	private const float TWEEN_TIME_2 = 0.16f;
	
	private 	UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = (UISprite)GetComponent(typeof(UISprite));
		_sprite.alpha = 0.8f;
		_sprite.depth = 130;
		transform.localScale = new Vector3(10,10,1);
		
		iTween.ScaleTo(gameObject,iTween.Hash("scale", new Vector3(80, 80, 1),
				"time",TWEEN_TIME_1,
				"islocal",true,
				"easetype",iTween.EaseType.linear,
				"onComplete","TweenComplete1",
				"onCompleteTarget",gameObject
			));
		
	}
	
	/// <summary>
	/// iTween calls this by name through onComplete, so renaming it breaks the chain.
	/// </summary>
	private void TweenComplete1()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale", new Vector3(1, 1, 1),
				"time",TWEEN_TIME_2,
				"islocal",true,
				"easetype",iTween.EaseType.linear,
				"onComplete","TweenComplete2",
				"onCompleteTarget",gameObject
			));
	}
	private void TweenComplete2()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime gives 300 degrees per second whatever the frame rate; at 60 fps
		// each frame turns 5 degrees.
		transform.Rotate(new Vector3(0,0,1), ROTATE_SPEED * Time.deltaTime); 
	}
}
