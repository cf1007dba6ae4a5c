/*
 * Animates a pair of arrows sliding apart from the center in a repeating cycle. Arrow 1 moves from
 * x 16 to 30 and arrow 2 mirrors it at negative x, both fading by 0.01 per frame until the cycle
 * resets.
 */
using UnityEngine;

public class KingCubeColumPowerDisplay : MonoBehaviour
{
	private const int TOTOAL_FRAMES = 40;
	private const int POS_START = 16;
	private const int POS_END = 30;
	private const float ALPHA_START = 1.0f;
	private const float ALPHA_STEP = 0.01f;
	
	private UISprite _arrow1;
	private UISprite _arrow2;
	
	private int frameIndex;
	
	private int powerType=0;
	/// <summary>
	/// Must be set before Start; a value of 3 rotates the whole display once by a quarter turn
	/// clockwise.
	/// </summary>
	public int PowerType
	{
		set { powerType=value; }
		get { return (powerType); }
	}

	// Use this for initialization
	void Start ()
	{
		_arrow1=transform.FindChild("arrow1").GetComponent(typeof(UISprite)) as UISprite;
		_arrow2=transform.FindChild("arrow2").GetComponent(typeof(UISprite)) as UISprite;
		
		frameIndex=0;
		
		_arrow1.depth=100;
		_arrow2.depth=100;
		_arrow1.alpha=ALPHA_START;
		_arrow2.alpha=ALPHA_START;
		
		if (powerType==3)
		{
			transform.Rotate( new Vector3( 0, 0 , -1 ), 90 );
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Linear interpolation on the frame index: index 0 gives 16, 20 gives 23, and 40 gives 30.
		_arrow1.transform.localPosition=new Vector3((float)POS_START+((POS_END-POS_START)*((float)frameIndex)/((float)TOTOAL_FRAMES)),_arrow1.transform.localPosition.y,_arrow1.transform.localPosition.z);
		_arrow2.transform.localPosition=new Vector3(-_arrow1.transform.localPosition.x,_arrow2.transform.localPosition.y,_arrow2.transform.localPosition.z);
		frameIndex++;
		
		_arrow1.alpha-=ALPHA_STEP;
		_arrow2.alpha-=ALPHA_STEP;
		
		// The reset happens when the index reaches 41, so each cycle lasts 41 frames and the alpha
		// falls to about 0.59 before returning to 1.
		if (frameIndex>TOTOAL_FRAMES)
		{
			frameIndex=0;
			_arrow1.alpha=ALPHA_START;
			_arrow2.alpha=ALPHA_START;
		}
		
		
	}
}
