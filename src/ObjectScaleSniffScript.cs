/*
 * Plays a random squash-and-stretch pulse on the transform, widening x by (1 + rate) and narrowing
 * y by (1 - rate) while z stays as it is. The pulse rises over scaleFrameCount frames, falls over
 * the same number, then snaps back to the scale captured in Start.
 */
using UnityEngine;

public class ObjectScaleSniffScript : MonoBehaviour
{
    public int scaleFrameCount = 30;
    public float scaleMax = 0.1f;
    public int ratio = 30;

    private Vector3 origScale;
    private int frameIndex = 0;
    private bool animFlag = false;

    // Use this for initialization
    void Start()
    {
        origScale = transform.localScale;
        frameIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!animFlag)
        {//判断是否满足启动动画的条件
            // The integer Random.Range excludes ratio, so it returns 1..ratio-1 and starts a pulse
            // with chance 1/(ratio-1): 1/29 per frame at 30. With a ratio of 2 or less, 2 is never
            // returned and no pulse ever starts.
            int limit = UnityEngine.Random.Range(1, ratio);
            if (limit == 2)
            {
                animFlag = true;
                frameIndex = 0;
            }
        }
        else
        {
            if (frameIndex < scaleFrameCount)
            {
                float rate = scaleMax * frameIndex / scaleFrameCount;
                transform.localScale = new Vector3(origScale.x * (1 + rate), origScale.y * (1 - rate), transform.localScale.z);
            }
            else if (frameIndex < scaleFrameCount * 2)
            {
                float rate = scaleMax * (scaleFrameCount * 2 - frameIndex) / scaleFrameCount;
                transform.localScale = new Vector3(origScale.x * (1 + rate), origScale.y * (1 - rate), transform.localScale.z);
            }
            else
            {
                transform.localScale = origScale;
                animFlag = false;
            }
            ++frameIndex;
        }
    }
}
