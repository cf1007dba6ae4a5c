/*
 * Moves one bubble each frame: it rises, zigzags sideways, and scales by one factor during its
 * life. Afterwards it scales by another factor while its alpha fades, and it destroys itself once
 * alpha reaches zero.
 */
using UnityEngine;


public class BubbleScript : MonoBehaviour
{
	//init by BubbleBirthPoint
	private float ySpeed;
	private float xSpeed;
	private int xSwipeFrame;
	private int lifeFrameCount;
	private float diappearAlphaStep;
	private int frameIndex = 0;
	
	private float scaleOut1Step;
	private float scaleOut2Step;
	
	private float startAlpha;
	
	private UISprite _sprite;
	
    #region public
    /// <summary>
    /// Must run before Start, which reads startAlpha; fi sets the starting frame, shifting the
    /// zigzag phase and shortening the life.
    /// </summary>
    public void InitParams(float ys, float xs, int xsf, int lfc, float das, int fi, float so1, float so2, float sa)
	{
		ySpeed = ys;
		xSpeed = xs;
		xSwipeFrame = xsf;
		lifeFrameCount = lfc;
		diappearAlphaStep = das;
		frameIndex = fi;
		
		scaleOut1Step = so1;
		scaleOut2Step = so2;
		
		startAlpha = sa;
	}
    #endregion
    #region unity interface

    // Use this for initialization
	void Start()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = startAlpha;
	}

	void Update()
	{
		frameIndex++;
		
		// Integer division flips direction every xSwipeFrame frames, which must be nonzero: with
		// 10, frames 1–9 move in +x and frames 10–19 in -x.
		bool left = (frameIndex / xSwipeFrame) % 2 == 0;
		transform.localPosition = new Vector3(transform.localPosition.x + (left ? xSpeed * Time.deltaTime :-xSpeed * Time.deltaTime),
		                                      transform.localPosition.y + ySpeed  * Time.deltaTime,
		                                      transform.localPosition.z);
		
		if (frameIndex <= lifeFrameCount)
		{
			transform.localScale *= scaleOut1Step;
		}
		else
		{
			transform.localScale *= scaleOut2Step;
			_sprite.alpha -= diappearAlphaStep;
			if (_sprite.alpha <= 0 )
			{
				Destroy(gameObject);
			}
		}
		
	}
	#endregion
}
