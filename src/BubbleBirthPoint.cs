using UnityEngine;

/// <summary>
/// Spawns bubbles as children of this object on fixed frame periods, at most one bubble per frame.
/// </summary>
public class BubbleBirthPoint : MonoBehaviour
{
    public int frame2BirthFrameTime;			//when will frame turn to next level of birth rate
	public int frame3BirthFrameTime;			//max time of birth rate
	private int frameIndex = 0;							//frame index count
	
	public int minSize = 15;		//params for bubble unit
	public int maxSize = 24;
	
	public int ySpeed = 80;
	public int xSpeed = 10;
	
	public int xSwipeFrame = 20;
	
	public int lifeFrameMax = 160;
	public int lifeFrameMin = 90;
	
	public float disappearAlphaStepMin = 0.004f;
	public float disappearAlphaStepMax = 0.01f;
	
	public float scaleOut1Step = 1.004f;
	public float scaleOut2Step = 0.995f;
	
	public float startAlpha = 0.7f;
	
	public int birthRate = 100;							//frame rate for bubble manager generating new bubbles
	                                                    //still, frame rate must be controlled to reduce cpu costs

    public int frame1BirthFrameTime = 20;       //normal birth frequency

    // Use this for initialization
	void Start()
	{
        // Start overwrites the inspector values, so the periods are always 200, 2000 and 4000
        // frames.
        frame1BirthFrameTime = 200;
        frame2BirthFrameTime = 2000;
        frame3BirthFrameTime = 4000;
	}
	
	// Update is called once per frame
	void Update()
	{
		frameIndex++;
		
		//add new bubble on current birth point
		if ((frame1BirthFrameTime > 0 && frameIndex % frame1BirthFrameTime == 0) ||
            ((frame2BirthFrameTime > 0) && frameIndex % frame2BirthFrameTime == 0) ||
            (frame3BirthFrameTime > 0 && frameIndex % frame3BirthFrameTime == 0) )
		{
			GameObject go = Instantiate(BubbleManager.GetInstance().baseBubbleObj) as GameObject;
			go.transform.parent = transform;
			// The int overload of Random.Range excludes the upper bound, so sizes run 15..23 with
			// the defaults.
			float sizeRandom = Random.Range(minSize,maxSize);
			go.transform.localScale = new Vector3(sizeRandom, sizeRandom, 1);
			
			go.transform.localPosition = new Vector3(0, 0, 0);
			
			BubbleScript bubbleScript = go.GetComponent(typeof(BubbleScript)) as BubbleScript;
			// The sixth argument is drawn from 0..xSwipeFrame-1, which is 0..19 by default.
			bubbleScript.InitParams(ySpeed, xSpeed, xSwipeFrame, 
			               Random.Range(lifeFrameMin, lifeFrameMax), Random.Range(disappearAlphaStepMin, disappearAlphaStepMax), Random.Range(0, xSwipeFrame),
			               scaleOut1Step, scaleOut2Step, startAlpha);
		}
		
		// Keeps frameIndex within 1..frame3BirthFrameTime so the modulo checks repeat on a
		// 4000-frame cycle.
		if (frameIndex >= frame3BirthFrameTime)
		{
			frameIndex = 0;
		}
	}
}
