/*
 * Plays a short projectile flight that ends by destroying a target cube: on Start the sprite jumps
 * 120 units up and right of its placed position, then slides to 80 units right of that position
 * while rotating, and on completion removes itself and the cube.
 */
using UnityEngine;

public class Boost2BulletScript : MonoBehaviour
{
    private const float TWEEN_TIME = 0.6f;
    
    private UISprite _sprite;
    private Vector3 origPos;
    private GameCube _targetCube;

    /// <summary>
    /// Write-only; it must be assigned before the 0.6 second tween ends, because the completion
    /// handler calls the cube directly.
    /// </summary>
    public GameCube TargetCube
    {
        set
        {
            _targetCube = value;
        }
    }

    // Use this for initialization
    void Start () 
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.MakePixelPerfect();

        origPos = _sprite.transform.localPosition;
        _sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x+120, _sprite.transform.localPosition.y +120, _sprite.transform.localPosition.z);

        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(origPos.x +80, origPos.y, origPos.z),                    
                    "time", TWEEN_TIME, "islocal", true,
                    "onComplete", "TweenCompleteHandle", "onCompleteTarget", this.gameObject));

        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, -60),
                    "time", TWEEN_TIME, "islocal", true));
    }

    private void TweenCompleteHandle()
    {
        Object.Destroy(this.gameObject);

        _targetCube.DestroyMeBySuperPower();

        GameEngine.GetInstance().ResetBackgroundBlockFlags();
    }
}
