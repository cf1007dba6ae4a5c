/*
 * Plays a one-shot splash effect: the sprite gets a random spin at start, then each frame fades
 * and grows relative to the tile size until it destroys its own object after 25 frames.
 */
using UnityEngine;
public class FruitSplitScript : MonoBehaviour
{
	const int LAST_FRAME = 24;
	const float SCALE_STEP_FLIP = 0.002f;
	private UISprite _sprite;
	private int frameIndex;
	private float scaleStep = 0.04f;
	private float scaleAmt = 0.8f;
	// Use this for initialization
	void Start ()
	{
		_sprite = GetComponent (typeof(UISprite)) as UISprite;		
		_sprite.transform.Rotate (new Vector3 (0f, 0f, 1f), UnityEngine.Random.Range (1, 360));
	}
	
	// Update is called once per frame
	void Update ()
	{
		frameIndex++;
		// Alpha stays at or above 1 until frame 12 and is 0.5 at frame 24.
		_sprite.alpha = 1.5f - frameIndex * 1.0f / LAST_FRAME;		
		if (scaleStep > SCALE_STEP_FLIP) {
			scaleStep -= SCALE_STEP_FLIP;
		}		
		scaleAmt += scaleStep;
		_sprite.transform.localScale = new Vector3 (GameEngine.GetInstance ().tileWidth * scaleAmt, GameEngine.GetInstance ().tileHeight * scaleAmt, 1);		
		if (frameIndex > LAST_FRAME) {
			GameObject.Destroy (this.gameObject);
		}
	}
}
