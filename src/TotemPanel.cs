/*
 * Tracks a timed score multiplier from x2 to x5, shown as a fading sprite. Each frame, Update
 * measures the milliseconds since scoreSetTime. Past FACTOR_LAST_TIME it hides the sprite and
 * resets the factor to 0; otherwise it fades the sprite and picks the matching image.
 * GetScoreFactor gives callers the multiplier, or 1 when none is active.
 */
using UnityEngine;

public class TotemPanel : MonoBehaviour 
{
	private const int FACTOR_LAST_TIME = 10000; //x2,x3,x4,x5 Factor Last Time by 10s
	
	private static 		 TotemPanel		_instance;
	private 			 UISprite 		_totemSprite;
	private 			 ParticleEmitter _totemEye1;
	private 			 ParticleEmitter _totemEye2;

	private				 int 			scoreFactor;
	//valide time of x2 x3 so on
	private				 System.DateTime scoreSetTime;
	//score factor splash image
	private				 UISprite		_scoreFactorSprite;
	private				 ScoreFactorSplash _splashSprite;
	// Use this for initialization
	void Start () 
	{
		_instance 	 = this;
		_totemSprite = (UISprite)transform.FindChild("Sprite (TotemGreen)").GetComponent(typeof(UISprite));
		_totemEye1   = (ParticleEmitter)transform.FindChild("TotemEyeFireLeft").GetComponent(typeof(ParticleEmitter));
		_totemEye2   = (ParticleEmitter)transform.FindChild("TotemEyeFireRight").GetComponent(typeof(ParticleEmitter));
		_scoreFactorSprite = (UISprite)transform.FindChild("Sprite (x2)").GetComponent(typeof(UISprite));
		
		// scoreSetTime is still DateTime's default value, so the first Update sees a huge elapsed
		// time and clears the factor.
		scoreFactor = 0;
		_scoreFactorSprite.alpha = 0;
		_splashSprite = (ScoreFactorSplash)_scoreFactorSprite.GetComponent(typeof(ScoreFactorSplash));
		_splashSprite.Splash(false);
		ShowTotem(-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		System.DateTime timeNow = System.DateTime.Now;
		float diff = (float)timeNow.Subtract(scoreSetTime).TotalMilliseconds;
		if (diff>FACTOR_LAST_TIME)
		{
			//alpha
			_scoreFactorSprite.alpha = 0;
			//clear factor
			scoreFactor = 0;
			_splashSprite.Splash(false);
		}
		else
		{
			// Alpha starts at 1.2 and falls linearly. For example, 5000 ms after the set time it
			// is 0.7, and it reaches 0.2 at 10000 ms.
			_scoreFactorSprite.alpha = 1.2f - (diff/(float)FACTOR_LAST_TIME);
			switch (scoreFactor)
			{
			case 2:
				_scoreFactorSprite.spriteName = "x2";
				_splashSprite.Splash(true);
				break;
			case 3:
				_scoreFactorSprite.spriteName = "x3";
				_splashSprite.Splash(true);
				break;
			case 4:
				_scoreFactorSprite.spriteName = "x4";
				_splashSprite.Splash(true);
				break;
			case 5:
				_scoreFactorSprite.spriteName = "x5";
				_splashSprite.Splash(true);
				break;
			// A factor outside 2 to 5 hides the sprite even while the time window is still open.
			default:
				_scoreFactorSprite.alpha = 0;
				_splashSprite.Splash(false);
				break;
			}
		}
	}
	
	public static TotemPanel GetInstance()
	{
		return _instance;
	}

	public int GetScoreFactor()
	{
		// Maps the cleared value 0, and any negative value, to 1 so callers can always multiply by
		// the result.
		return scoreFactor > 0 ? scoreFactor : 1;
	}	
	
	public void ShowTotem(int type)
	{
	}
	
}
