/*
 * Pulses an arrow sprite's alpha while a sniff flag is on, raising it each frame and wrapping it
 * back to a base level. Two iTween callbacks can also chain color tweens between partial and full
 * opacity. Sniff sets the flag and, when clearing it, restores the base alpha.
 */
using UnityEngine;

public class ArrowSniff : MonoBehaviour
{
    float tweenTime;
    UISprite _sprite;
    bool sniff;
    float alphaLevel = 0.6f;
    float alphaStep = 0.03f;

	// Use this for initialization
	void Start()
    {
        tweenTime = 0.2f;
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        sniff = false;
    }

	// Update is called once per frame
	void Update()
    {
        if (sniff)
        {
            _sprite.alpha += alphaStep;
        
            // From 0.6 at 0.03 per frame, alpha passes 1 after 14 frames (1.02), then drops back
            // to 0.6.
            if (_sprite.alpha > 1)
            {
                _sprite.alpha = alphaLevel;
            }
            _sprite.MarkAsChanged();
        }
    }

    void FadeInFinish()
    {
        if (!sniff)
        {
            return;
        }
        Debug.Log("Arrow sniff pang");
        // Each callback tweens toward the opposite opacity and names the other as onComplete, so
        // the pair ping-pongs until the flag is cleared.
        iTween.ColorTo(
                       gameObject,
                       iTween.Hash(  "color", new Color(1f, 1f, 1f, 1f),
                       "time", tweenTime,
                       "onComplete", "FadeOutFinish",
                       "onCompleteTarget", gameObject)
        );
    }

    void FadeOutFinish()
    {
        if (!sniff)
        {
            return;
        }
        Debug.Log("Arrow sniff ping");
        iTween.ColorTo(
                       gameObject,
                       iTween.Hash( "color", new Color(1f, 1f, 1f, 0.6f),
                       "time", tweenTime,
                       "onComplete", "FadeInFinish",
                       "onCompleteTarget", gameObject)
        );
    }



    public void Sniff( bool f )
    {
        sniff = f;
        if ( f )
        {
        }
        else
        {
            // Needs Start to have run first, since _sprite is fetched there.
            _sprite.alpha = alphaLevel;
        }   
    }
}
