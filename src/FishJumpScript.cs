/*
 * Plays a fish jump animation at random moments and hides the sprite between jumps.
 */
using UnityEngine;

public class FishJumpScript : MonoBehaviour {
	
	private const int MAX_FRAMES = 33;
	private const int FISH_JUMP_RATE = 100;
	private const int JUMP_FRAME_GAP = 2;
	
	private UISprite _sprite;
	private bool jumping;
	private int fishFrameIndex;
	
	// Use this for initialization
	void Start () {
		_sprite = transform.FindChild("fishSprite").GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(jumping)
		{
			fishFrameIndex ++;
			
			// A jump lasts 66 frames, and every second frame shows the next image: frame 2 shows
			// fish0001 and frame 66 shows fish0033.
			if(fishFrameIndex > 66)
			{
				jumping = false;
				_sprite.alpha = 0;
			}
			else
			{
				if(fishFrameIndex % JUMP_FRAME_GAP == 0){
					_sprite.spriteName = "fish" + (fishFrameIndex / JUMP_FRAME_GAP).ToString("0000");
				}
			}
		}
		else
		{
			// The upper bound is excluded, so the roll is 1 to 99 and a jump starts with a 1 in 99
			// chance each frame.
			int ransRes = Random.Range(1, FISH_JUMP_RATE);
			
			if(ransRes <= 1)
			{
				jumping = true;
				fishFrameIndex = 0;
				
				_sprite.alpha = 1;
				_sprite.spriteName = "fish0001";
			}
		}
	}
}
