/*
 * Loops a water flow animation that is always visible.
 */
using UnityEngine;

public class WaterFlowScript : MonoBehaviour {
	
	private const int MAX_FRAMES = 30;
	private const int FISH_JUMP_RATE = 100;
	private const int JUMP_FRAME_GAP = 2;
	
	private UISprite _sprite;
	private bool jumping;
	private int fishFrameIndex;
	
	// Use this for initialization
	void Start () {
		_sprite = transform.FindChild("waterFlow").GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 1;
	}
	
	// Update is called once per frame
	void Update () {
		fishFrameIndex ++;
		
		// Frame 2 shows waterflow0001 and frame 60 shows waterflow0030. On frame 61 the counter
		// resets and the first image is shown again.
		if(fishFrameIndex > 60)
		{
			fishFrameIndex = 0;
			_sprite.spriteName = "waterflow0001";
		}
		else
		{
			if(fishFrameIndex % JUMP_FRAME_GAP == 0){
				_sprite.spriteName = "waterflow" + (fishFrameIndex / JUMP_FRAME_GAP).ToString("0000");
			}
		}
	}
}
