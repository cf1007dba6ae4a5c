/*
 * Flies one reward-coin sprite to a target object, then credits the coins and removes itself.
 * Start hides the sprite, and Update counts frames: it waits through a delay, then moves the
 * sprite for TOTAL_FRAMES frames, then destroys it. SetTargetObj must be called before the delay
 * ends, because the moving frames read targetObject.
 */
using UnityEngine;

public class JMRewardCoinsBullet : MonoBehaviour {
	
	//config consts
	public const int TOTAL_FRAMES = 30;
	public const int DELAY_FACTOR = 2;
	public const float OFFSET_FACTOR = 0.5f;
	
	//frames
	private UISprite _sprite;
	private int frameIndex;
	private int dFrameIndex;
	
	private GameObject targetObject;
	private int delayFrames = 1;
	private Vector3 moveAmt;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		frameIndex = 0;
		dFrameIndex = 0;
		_sprite.depth = 200;
		_sprite.transform.localScale = new Vector3(40,40,1);
		_sprite.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex ++;
		
		// The first Update already sees frameIndex 1. With delayFrames 1 the coin waits until
		// frame 2, moves on frames 2 to 31 and is destroyed on frame 32.
		if(frameIndex < delayFrames * DELAY_FACTOR){
			//do nothing
		}else if(frameIndex < delayFrames * DELAY_FACTOR + TOTAL_FRAMES){
			
			_sprite.alpha = 1;
			
			//move
			moveAmt = (targetObject.transform.localPosition - transform.localPosition) / (delayFrames*DELAY_FACTOR + TOTAL_FRAMES - frameIndex);
			transform.localPosition += moveAmt;
			
			//offset
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + (delayFrames * DELAY_FACTOR + TOTAL_FRAMES - frameIndex) * OFFSET_FACTOR,
				transform.localPosition.z);
			
			
		}else{
			gameObject.name = "tobedestroyed";
			Destroy(gameObject);

			// Destroy only takes effect at the end of the frame, so these credits still run.
			UserManager.GetInstance().AddCorns(10);
			StagePassPanel.GetInstance().AddRewardCoins(10);

		}
		
	}
	
	public void SetDelayFrames(int d){
		this.delayFrames = d;
	}
	
	public void SetTargetObj(GameObject target){
		targetObject = target;
		moveAmt = (target.transform.localPosition - transform.localPosition) / TOTAL_FRAMES;
	}
}
