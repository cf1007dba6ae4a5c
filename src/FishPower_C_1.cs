/*
 * Plays a one-shot 22-frame sprite animation and then destroys its own object. Each Update
 * advances a frame counter, integer division by FRAME_GAP turns it into a sprite frame that lasts
 * two updates, and the switch picks the matching sprite name and forces a fixed 1200 by 1200
 * scale.
 */
using UnityEngine;

public class FishPower_C_1 : MonoBehaviour
{
    private const int FRAME_GAP = 2;
    private const float SCALE_STEP = 1.01f;
    /// <summary>
    /// Width and height applied to the sprite on every Update.
    /// </summary>
    private const int SPRITE_SIZE = 1200;
    /// <summary>
    /// frameIndex counts updates since Start; spriteFrameIndex is derived from it on every Update.
    /// </summary>
    int frameIndex,spriteFrameIndex;
    private UISprite _sprite;

    // Use this for initialization
    void Start ()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;

        frameIndex = 1;
        // Start shows the first frame at its native pixel size; the first Update then replaces
        // that scale with SPRITE_SIZE.
        _sprite.spriteName = "FishPower_C_01";
        _sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Incrementing before dividing means the first Update gives frameIndex 2 and sprite frame
        // 1, so frame 1 covers frameIndex 2 and 3, frame 2 covers 4 and 5, and frame 22 covers 44
        // and 45.
        frameIndex++;
        spriteFrameIndex = frameIndex / FRAME_GAP;

        // At frameIndex 46 the frame becomes 23 and destruction is requested; Unity removes the
        // object only after the current frame, so the switch below still runs once more.
        if (spriteFrameIndex > 22)
        {
            Object.Destroy(this.gameObject);
        }

        // Every case sets the same scale, so a sprite whose native size differs still draws at
        // 1200 units; only the name changes from frame to frame.
        switch (spriteFrameIndex)
        {
            
            case 1: _sprite.spriteName = "FishPower_C_01";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;
            case 2: _sprite.spriteName = "FishPower_C_02";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 3: _sprite.spriteName = "FishPower_C_03";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 4: _sprite.spriteName = "FishPower_C_04";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 5: _sprite.spriteName = "FishPower_C_05";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 6: _sprite.spriteName = "FishPower_C_06";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 7: _sprite.spriteName = "FishPower_C_07";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 8: _sprite.spriteName = "FishPower_C_08";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 9: _sprite.spriteName = "FishPower_C_09";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 10: _sprite.spriteName = "FishPower_C_10";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 11: _sprite.spriteName = "FishPower_C_11";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 12: _sprite.spriteName = "FishPower_C_12";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 13: _sprite.spriteName = "FishPower_C_13";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 14: _sprite.spriteName = "FishPower_C_14";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 15: _sprite.spriteName = "FishPower_C_15";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 16: _sprite.spriteName = "FishPower_C_16";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 17: _sprite.spriteName = "FishPower_C_17";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 18: _sprite.spriteName = "FishPower_C_18";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 19: _sprite.spriteName = "FishPower_C_19";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 20: _sprite.spriteName = "FishPower_C_20";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 21: _sprite.spriteName = "FishPower_C_21";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            case 22: _sprite.spriteName = "FishPower_C_22";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

            // Reached on the final update when spriteFrameIndex passes 22, so the last image stays
            // up until the object is gone.
            default: _sprite.spriteName = "FishPower_C_22";
                _sprite.transform.localScale = new Vector3(SPRITE_SIZE, SPRITE_SIZE, 1);
                break;

        }
	}
}
