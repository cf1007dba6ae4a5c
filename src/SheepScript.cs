/*
 * Animates a sheep that chews with its head down and, now and then or when clicked, raises its
 * head for a while.
 */
using UnityEngine;

public class SheepScript : MonoBehaviour {

	private const int FRAME_GAP = 20;
	private const int UP_FRAME_MAX = 72;
	
	private UISprite _sprite;
	private int frameIndex;
	
	private bool lowHead = true;
	
	// Use this for initialization
	void Start () {
		_sprite = transform.FindChild("sheepSprite").GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex ++;
		
		if(!lowHead){
			_sprite.spriteName = "sheep5";
			
			// The raised pose holds until frameIndex exceeds 72, which is 73 frames after the
			// reset.
			if(frameIndex > UP_FRAME_MAX){
				frameIndex = 0;
				lowHead = true;
			}
		}
		else{
			if(frameIndex % FRAME_GAP == 0){
				// With the head down the image alternates every 20 frames: frame 20 gives 20/20 =
				// 1, so sheep1, and frame 40 gives sheep2. Each switch rolls a 1 in 15 chance to
				// raise the head.
				if(frameIndex / FRAME_GAP % 2 == 1){
					_sprite.spriteName = "sheep1";
				}
				else{
					_sprite.spriteName = "sheep2";
				}
				
				int ransRes = Random.Range(1, 16);
				
				if(ransRes == 1){
					frameIndex = 0;
					lowHead = false;
				}
			}	
		}
	}
	
	void OnClick(){
		lowHead = false;
		frameIndex = 0;
	}
}
