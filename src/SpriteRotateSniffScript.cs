/*
 * Now and then swings a UISprite about its z axis from one side to the other and back. Each swing
 * starts on a random roll and ends upright.
 */
using UnityEngine;

public class SpriteRotateSniffScript : MonoBehaviour
{
    public int rotateFrameCount = 30;
    public float rotateMax = 30f;
    public int ratio = 30;

    private Quaternion origRotation;
    private int frameIndex = 0;
    private UISprite _sprite;
    private bool animFlag = false;

    // Use this for initialization
    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        origRotation = _sprite.transform.localRotation;
        frameIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!animFlag)
        {//判断是否满足启动动画的条件
            // Int Range excludes its upper bound, so values run from 1 to ratio-1. A swing
            // therefore starts with odds of 1 in ratio-1 per frame, 1 in 29 at the default, and a
            // ratio of 2 or less never starts one.
            int limit = UnityEngine.Random.Range(1, ratio);
            if (limit == 2)
            {
                animFlag = true;
                frameIndex = 0;
            }
        }
        else
        {
            // Resetting first makes each Rotate absolute rather than cumulative.
            _sprite.transform.localRotation = origRotation;

            if (frameIndex < rotateFrameCount)
            {
                // With the defaults, the angle runs from -15 at frame 0 to 14 at frame 29, then
                // from 15 back to -14 at frame 59.
                float beta = rotateMax * frameIndex / rotateFrameCount - rotateMax / 2;
                _sprite.transform.Rotate(new Vector3(0f, 0f, -1f), beta);
            }
            else if (frameIndex < rotateFrameCount * 2)
            {
                float beta = rotateMax * (rotateFrameCount * 2 - frameIndex) / rotateFrameCount - rotateMax / 2;
                _sprite.transform.Rotate(new Vector3(0f, 0f, -1f), beta);
            }
            else
            {
                animFlag = false;
            }
            ++frameIndex;
        }
    }
}
