/*
 * Moves a projectile to a chosen cube in two tween phases and destroys that cube when it arrives,
 * keeping GameEngine's count of bullets in flight up to date. Phase one tweens to the object's own
 * current position for 0.2 seconds, which holds it in place; phase two flies to the target in 0.5
 * seconds.
 */
using UnityEngine;

public class FishPower_5_4 : MonoBehaviour
{
    private const float TWEEN_1_TIME = 0.2f;
    private const float TWEEN_2_TIME = 0.5f;

    private GameCube targetCubeScript;
    private UISprite _sprite;
    
    /// <summary>
    /// Must be called before phase one ends, because phase two reads the cube's position.
    /// </summary>
    public void SetTargetCube(GameCube g)
    {
        targetCubeScript=g;
    }
	
	
	// Use this for initialization
	void Start()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.localPosition,
            "time", TWEEN_1_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
            "onComplete", "TweenPhase1Complete", "onCompleteTarget", this.gameObject));

        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.transform.localScale = new Vector3(80, 80, 1);
        // Paired with the decrement on arrival, so the counter equals the bullets still flying.
        GameEngine.GetInstance().FishPower5BulletNum++;
	}

    private void TweenPhase1Complete()
    {
        // The cube's localPosition is used as the destination in this object's own parent space.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", targetCubeScript.transform.localPosition,
            "time", TWEEN_2_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
            "onComplete", "TweenPhase2Complete", "onCompleteTarget", this.gameObject));

    }

    private void TweenPhase2Complete()
    {
        GameEngine.GetInstance().FishPower5BulletNum--;

        Object.Destroy(this.gameObject);
        if (targetCubeScript != null)
        {
            targetCubeScript.DestroyMeBySuperPower();

        }

        GameEngine.GetInstance().NotifyFishPower5CrushAt(targetCubeScript);
    }

	
	// Update is called once per frame
	void Update ()
    {
    }

}
