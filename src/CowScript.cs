/*
 * Animates a cow sprite that switches at random between two head poses.
 */
using UnityEngine;

public class CowScript : MonoBehaviour {
	
	private const int FRAME_GAP = 100;
	
	private UISprite _sprite;
	private int frameIndex;
	
	private bool lowHead = true;
	
	// Use this for initialization
	void Start () {
		_sprite = transform.FindChild("cowSprite").GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		if(lowHead){
			_sprite.spriteName = "cow1";
		}
		else{
			_sprite.spriteName = "cow2";
		}
		
		frameIndex ++;
		
		// Every 100 frames there is a 1 in 3 chance to toggle the pose, since Random.Range with
		// ints returns 1 to 3.
		if(frameIndex % FRAME_GAP == 0){
			int ransRes = Random.Range(1, 4);
			
			if(ransRes == 1){
				lowHead = !lowHead; 
			}
		}
	}
}
