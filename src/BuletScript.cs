/*
 * Drives one projectile from a start point to an end point and then plays out its impact.
 * SetStartPosition places the projectile, computes a fixed per-frame step and turns moving on.
 * SetAttackData supplies the type that InvokeAttackEffect later reads. While moving, Update
 * advances it each frame until it is within one step of the end. After that, Update shrinks the
 * sprite every frame for a short wait, then spawns the type's impact effect and destroys the
 * object.
 */
using UnityEngine;

public class BuletScript : MonoBehaviour {

	/// <summary>
	/// Number of frames the flight is split into; each frame moves one fifteenth of the
	/// start-to-end distance.
	/// </summary>
	private const int FRAME_COUNT = 15 ;
	/// <summary>
	/// Frames to wait after arrival before the effect fires, since Update acts once frameLag passes
	/// this value, on the 21st idle frame.
	/// </summary>
	private const int FRAME_COUNT_LAG = 20 ;

	private bool _moving ;
	private float _speedX ;
	private float _speedY ;
	private int frameLag ;

	private float endX ;
	private float endY ;

	private int _damage ;
	private int _damageIndex ;
	private bool _aiFlag ;
	private int _type ;

	private UISprite buletSprite ;
	private Vector3 buletSpriteOrigScale;
	// Use this for initialization
	void Start () {
		frameLag = 0 ;
		Transform buletSpriteTransform = transform.FindChild("BuletSprite") ;
		if(buletSpriteTransform != null) {
			buletSprite = buletSpriteTransform.gameObject.GetComponent(typeof(UISprite)) as UISprite ;
			buletSpriteOrigScale = buletSprite.transform.localScale ;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_moving) {
			// The projectile keeps moving while either axis still has more than one step left, so
			// it stops within one step of the end. From x 0 to 150 the step is 10, and it halts at
			// 140. A start equal to the end gives zero steps and stops at once.
			if(Mathf.Abs(endX - transform.localPosition.x) > Mathf.Abs(_speedX) || 
			   Mathf.Abs(endY - transform.localPosition.y) > Mathf.Abs(_speedY)) {
				transform.localPosition = new Vector3(transform.localPosition.x + _speedX, transform.localPosition.y + _speedY, -1.5f) ;
			} else {
				_moving = false ;
			}
		} else {
			frameLag ++ ;
			if(buletSprite != null) {
				// Shrinks the sprite by 10% per idle frame, so after 21 frames it is about 11% of
				// its size (0.9 to the 21st power).
				buletSprite.transform.localScale = new Vector3(buletSprite.transform.localScale.x * 0.9f, buletSprite.transform.localScale.y * 0.9f, buletSprite.transform.localScale.z) ;
			}
			if(frameLag > FRAME_COUNT_LAG) {
				InvokeAttackEffect();
				Destroy(gameObject) ;
			}
		}

	}

	public void InvokeAttackEffect() {
		GameObject attackEffectObj = null;
		// When magic effects are switched off in settings, no impact effect is spawned, but Update
		// still destroys the projectile.
		if(!SettingManager.GetInstance().IsMagicEffectEnable()) {
			return ;
		}
		// Only types 1, 2, 5, 6 and 7 spawn an effect, each at the projectile's world position
		// with its own vertical offset. Types 3, 4 and any other value spawn nothing.
		switch(_type) {
		case 1:
			attackEffectObj = Instantiate(GameEngine.GetInstance().fireAttackEffectPrefab) as GameObject ;
			attackEffectObj.transform.position = new Vector3(transform.position.x, transform.position.y-0.18f, -0.26f) ;
			break;
		case 2:
			attackEffectObj = Instantiate(GameEngine.GetInstance().waterAttackEffectPrefab) as GameObject ;
			attackEffectObj.transform.position = new Vector3(transform.position.x, transform.position.y, -0.26f) ;
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			attackEffectObj = Instantiate(GameEngine.GetInstance().stoneAttackEffectPrefab) as GameObject ;
			attackEffectObj.transform.position = new Vector3(transform.position.x, transform.position.y+0.25f, -0.26f) ;
			break;
		case 6:
			attackEffectObj = Instantiate(GameEngine.GetInstance().blackAttackEffectPrefab) as GameObject ;
			attackEffectObj.transform.position = new Vector3(transform.position.x, transform.position.y, -0.26f) ;
			break;
		case 7:
			attackEffectObj = Instantiate(GameEngine.GetInstance().lightAttackEffectPrefab) as GameObject ;
			attackEffectObj.transform.position = new Vector3(transform.position.x, transform.position.y-0.24f, -0.26f) ;
			break;
		}
		if(attackEffectObj == null) {
			return ;
		}
	}

	public void SetStartPosition(float startx, float starty, float endx, float endy, int index) {
		_moving = true ;
		// The z of -1.5 matches the depth Update keeps while moving.
		transform.localPosition = new Vector3(startx, starty, -1.5f) ;
		if(buletSprite != null) {
			// Restores the scale the sprite had when Start ran, undoing any shrink.
			buletSprite.transform.localScale = buletSpriteOrigScale ;
		}

		// Example: from x 0 to x 300 gives a step of 20 per frame.
		_speedX = (endx - startx) / FRAME_COUNT ;
		_speedY = (endy - starty) / FRAME_COUNT ;
		endX = endx ;
		endY = endy ;
		_damageIndex = index ;
	}

	public void SetAttackData(int damage, bool ai, int type) {
		_damage = damage ;
		_aiFlag = ai ;
		_type = type ;
	}
}
