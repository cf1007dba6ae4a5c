/*
 * Cycles the sprite through CubeLine1 to CubeLine8, changing image every fourth Update call, so
 * one full loop takes 32 frames.
 */
using UnityEngine;

public class CubeLineAnimScript : MonoBehaviour
{
    private const int MAX_AMIN_CLIPS = 8;
    private const int ANIM_FRAME_PER_CLIP = 4;

    private UISprite _sprite;
    private int frameIndex;
    private int clipIndex = 1;

    // Use this for initialization
    void Start ()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
    }
	
	// Update is called once per frame
	void Update ()
    {

        frameIndex++;
        if (frameIndex % ANIM_FRAME_PER_CLIP != 0)
            return;

        _sprite.spriteName = "CubeLine" + clipIndex;

        clipIndex++;
        // After CubeLine8 has been shown the index wraps back to 1.
        if (clipIndex > MAX_AMIN_CLIPS)
        {
            clipIndex = 1;
        }

    }
}
