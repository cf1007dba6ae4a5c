using UnityEngine;

public class FruitScoreScript : MonoBehaviour
{
    private const int LAST_FRAME = 16;

    private UILabel _label;
    private int frameIndex;

	// Use this for initialization
	void Start ()
    {
        _label = GetComponent(typeof(UILabel)) as UILabel;
	}
    
    // Update is called once per frame
    void Update ()
    {

        frameIndex++;

        // Alpha starts above 1 (1.4375) and reaches 1.0 at frame 8 and 0.5 at frame 16. The object
        // is destroyed at frame 17 before alpha reaches zero.
        _label.alpha = 1.5f - (frameIndex *1.0f / LAST_FRAME);

        if (frameIndex > LAST_FRAME)
        {

            Destroy(this.gameObject);

        }

    }
}
