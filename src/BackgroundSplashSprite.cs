/*
 * Drives a full-screen sprite that stays invisible until StartVictorySplash gives it an alpha and
 * the victory state, after which Update shifts each color channel back and forth every frame.
 * Start registers the single instance, caches the sprite and hides it, so StartVictorySplash and
 * HideSplash must only be called after Start has run.
 */
using UnityEngine;

public class BackgroundSplashSprite : MonoBehaviour
{
    public const int STATE_NONE = 0;
    public const int STATE_VICTORY_SPLASH = 1;

    /// <summary>
    /// Per-frame change applied to each channel; at 0.005 the green channel needs about 100 frames
    /// to cross its 0.4 to 0.9 range.
    /// </summary>
    public const float COLOR_FACTOR_STEP = 0.005f;

    /// <summary>
    /// Set in Start, so GetInstance returns null until a splash sprite has started.
    /// </summary>
    private static BackgroundSplashSprite _instance;

    private UISprite _sprite;
    private int _state;

    private bool rDirection;
    private bool gDirection;
    private bool bDirection;

    public static BackgroundSplashSprite GetInstance()
    {

        return _instance;
    }

    // Use this for initialization
	void Start ()
    {
        _instance = this;
        this._sprite = GetComponent(typeof(UISprite)) as UISprite;
        this.HideSplash();

        _sprite.transform.localScale = new Vector3(Screen.width * MyUIRoot.GetInstance().UICameraSize(), Screen.height * MyUIRoot.GetInstance().UICameraSize(), 1); 
	}
	
	// Update is called once per frame
	void Update ()
    {


        switch (_state)
        {
            case STATE_VICTORY_SPLASH:
                float rFactor = _sprite.color.r;
                float gFactor = _sprite.color.g;
                float bFactor = _sprite.color.b;

                // A channel reverses only after the step that reaches or passes its bound, so it
                // can overshoot by part of a step; starting from (0, 0.6, 0.9) with all directions
                // up, red rises to about 0.01 and falls back to 0, green swings between about 0.4
                // and 0.9, and blue between about 0.89 and 0.91.
                if (rDirection)
                {
                    rFactor = rFactor + COLOR_FACTOR_STEP;
                    if (rFactor >= 0.01f)
                    {
                        rDirection = false;
                    }
                }
                else
                {

                    rFactor = rFactor - COLOR_FACTOR_STEP;
                    if (rFactor <= 0.0f)
                    {
                        rDirection = true;
                    }
                }

                if (gDirection)
                {
                    gFactor = gFactor + COLOR_FACTOR_STEP;
                    if (gFactor >= 0.90f)
                    {
                        gDirection = false;
                    }
                }
                else
                {

                    gFactor = gFactor - COLOR_FACTOR_STEP;
                    if (gFactor <= 0.4)
                    {
                        gDirection = true;
                    }
                }


                if (bDirection)
                {
                    bFactor = bFactor + COLOR_FACTOR_STEP;
                    if (bFactor >= 0.91f)
                    {
                        bDirection = false;
                    }
                }
                else
                {
                    bFactor = bFactor - COLOR_FACTOR_STEP;
                    if (bFactor <= 0.89)
                    {
                        bDirection = true;
                    }
                }


                // The new color keeps the sprite's current alpha, so the value passed to
                // StartVictorySplash survives every frame of the cycle.
                _sprite.color = new Color(rFactor, gFactor, bFactor, _sprite.alpha);


                break;
            default: break;
        }
    }

    public void HideSplash()
    {
        _state = STATE_NONE;
        _sprite.alpha = 0.0f;
    }

    public void StartVictorySplash(float al)
    {
        _state = STATE_VICTORY_SPLASH;
        _sprite.alpha = al;
        // These starting values sit inside each channel's swing range, so the first Update moves
        // every channel upward from here.
        _sprite.color = new Color(0.0f , 0.6f, 0.9f);
        rDirection = true;
        gDirection = true;
        bDirection = true;
    }
}
