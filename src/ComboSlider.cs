/*
 * Shows a combo progress value as a filled sprite bar, reached through a static instance set in
 * Start.
 */
using UnityEngine;

public class ComboSlider : MonoBehaviour
{
    private static ComboSlider _instance;
    
    private UIFilledSprite _fillSprite;
    
    // Use this for initialization
    void Start ()
    {
        _instance = this;

        _fillSprite = transform.FindChild("FilledSprite (ButtonBackground)").GetComponent(typeof(UIFilledSprite)) as UIFilledSprite;

        _fillSprite.fillAmount = 0.0f;
    }
    
    // Update is called once per frame
    void Update ()
    {
    }


    public static ComboSlider GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// The value is written straight to fillAmount, which NGUI draws as a 0 to 1 fraction, so 0.5
    /// shows a half-full bar.
    /// </summary>
    public void UpdateAmt(float a)
    {
        _fillSprite.fillAmount = a;
    }
    
}
