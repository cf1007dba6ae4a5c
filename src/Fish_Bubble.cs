/*
 * Moves a bubble sprite up each frame while swaying it sideways, scales it by one factor for its
 * life and by another afterwards while fading it, and destroys its object once it is transparent;
 * InitParams has to set the values before Start and Update read them.
 */
using UnityEngine;

public class Fish_Bubble : MonoBehaviour {

	private float ySpeed;
	private float xSpeed;
	private int xSwipeFrame;
	private int lifeFrameCount;
	private float diappearAlphaStep;

	private int frameIndex;
	private float scaleOut1Step;
	private float scaleOut2Step;
	private float startAlpha;

	private UISprite _sprite;

	// Use this for initialization
	public void InitParams( float ys, float xs, int xsf, int lfc, float das, int fi, float so1, float so2, float sa)
	{
		ySpeed = ys;
		xSpeed = xs;
		xSwipeFrame = xsf;
		lifeFrameCount = lfc;
		diappearAlphaStep =das;
		frameIndex = fi;
		scaleOut1Step = so1;
		scaleOut2Step = so2;
		startAlpha = sa;
		
	}

	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = startAlpha;
	}
	
	// Update is called once per frame,frame relate
	void Update () {
		frameIndex++;

		// The sway direction flips every xSwipeFrame frames: with 10, frames 1–9 give 0
		// (rightward) and 10–19 give 1 (leftward). A zero xSwipeFrame makes this integer division
		// throw.
		bool dir = frameIndex/xSwipeFrame%2 == 0 ? true : false;
		this.transform.localPosition = new Vector3(this.transform.localPosition.x + ( dir ? xSpeed*Time.deltaTime : -xSpeed*Time.deltaTime ),
		                                           this.transform.localPosition.y + ySpeed*Time.deltaTime,
		                                           this.transform.localPosition.z);
		// The count starts from the fi given to InitParams, so a larger fi shortens the first
		// phase.
		if( frameIndex <= lifeFrameCount)
		{
			this.transform.localScale *= scaleOut1Step;
		}else{
			this.transform.localScale *=scaleOut2Step; 
			// Fading is a fixed step per frame, not per second, unlike the movement above.
			_sprite.alpha -= diappearAlphaStep;
			if(_sprite.alpha <= 0)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
