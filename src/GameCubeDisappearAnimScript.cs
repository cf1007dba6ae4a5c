/*
 * Plays a three-sprite disappear animation at a fixed 90-unit size, advancing one sprite every 4
 * frames and destroying its object when a fourth sprite would be needed.
 */
using UnityEngine;

public class GameCubeDisappearAnimScript : MonoBehaviour
{
	public const int ANIM_SIZE = 90;
	public const int ANIM_FRAME_GAP = 4;
	private UISprite _sprite;
	private int frameIndex = 0;
	private int spriteIndex = 1;
	
	// Use this for initialization
	void Start ()
	{
		_sprite = GetComponent (typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3 (ANIM_SIZE, ANIM_SIZE, 1f);
		_sprite.spriteName = "CubeDisappear1";		
		frameIndex = 0;
		spriteIndex = 1;		
	}
	
	// Update is called once per frame
	void Update ()
	{
		frameIndex++;
		if (frameIndex % ANIM_FRAME_GAP == 0) {
			spriteIndex++;
			// Frames 4 and 8 switch to sprites 2 and 3, and frame 12 destroys the object.
			if (spriteIndex > 3) {
				GameObject.Destroy (this.gameObject);
				return;
			}
			_sprite.spriteName = "CubeDisappear" + spriteIndex;			
			_sprite.transform.localScale = new Vector3 (ANIM_SIZE, ANIM_SIZE, 1f);
		}
	}
}
