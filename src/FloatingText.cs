/*
 * Moves its object up by X_STEP each frame, fades the child label by 10% per frame after frame 40,
 * and destroys the object after frame 80.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour
{
    private const int TOTAL_LAST_FRAMES = 80;
    private const int TOTAL_DISAPPEAR_FRAMES = 40;

    private int totalFrames;
    private int _frames;
    private float X_STEP = 0.4f;

    private UILabel _label;

    // Use this for initialization
    void Start ()
    {
        totalFrames = TOTAL_LAST_FRAMES;

        _frames = 0;
        _label = transform.FindChild("textLabel").GetComponent(typeof(UILabel)) as UILabel;
    }

    public void SetXStep(float f)
    {
        X_STEP = f;
    }

    // Update is called once per frame
    void Update ()
    {
	
        _frames ++;
        if (_frames > TOTAL_LAST_FRAMES)
        {
            // Destroy takes effect at the end of the frame, so the move and fade below still run
            // once more.
            Destroy(this.gameObject);
        }

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + X_STEP, transform.localPosition.z);
        
        
        if (_frames > TOTAL_DISAPPEAR_FRAMES )
        {
            _label.alpha = _label.alpha * 0.9f;
        }
	}
}
