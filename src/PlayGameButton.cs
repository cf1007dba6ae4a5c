/*
 * Handles the play button. After a click sound, it ignores clicks while the heart animation runs,
 * offers to buy a life when none remain, and opens the boss selector in boss mode. Otherwise it
 * spends a life and tweens the heart sprite from _lifeHeartStartObj back to its resting spot, then
 * loads the user's stage and shows the game board.
 */
using UnityEngine;

public class PlayGameButton : MonoBehaviour
{
    private const float FLY_UP_TWEEN_TIME = 1.1f;

	private static PlayGameButton _instance = null;
	public UISprite _lifeHeartBulletSprite;
	public GameObject _lifeHeartStartObj;

	private Vector3 _lifeHeartOrigPos;
    /// <summary>
    /// Set true when a flight starts; nothing in this class clears it, so other code must reset it
    /// through LifeHeartFlying or later clicks return early.
    /// </summary>
    private bool _lifeHeartFlying = false;
    #region getter && setter

    public static PlayGameButton GetInstance()
    {
        return _instance;
    }

    public bool LifeHeartFlying
    {
        set
        {
            _lifeHeartFlying = value;
        }
    }
    #endregion

	// Use this for initialization
	void Start()
    {
		_lifeHeartBulletSprite.alpha = 0;
        _instance = this;
    }
    // Update is called once per frame
    void Update()
    {

    }

    #region callback handle

	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		if (_lifeHeartFlying)
		{
			return;
		}
		
		if (LifeManager.GetInstance().CurrentLives <= 0)
		{
			MessageWindow.GetInstance().PurchaseLife();
			return;
		}

		if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_BOSS)
		{
			MainView.GetInstance().HideStageView();
			MessageWindow.GetInstance().ShowBossSelectorWindow();
			return;
		}

		LifeManager.GetInstance().UseLife();
		_lifeHeartFlying = true;
		// The sprite's resting position becomes the tween target, so it is captured before the
		// sprite is moved to the start object.
		_lifeHeartOrigPos = _lifeHeartBulletSprite.transform.position;

		_lifeHeartBulletSprite.alpha = 1;
		_lifeHeartBulletSprite.transform.position = _lifeHeartStartObj.transform.position;
		
		iTween.MoveTo(_lifeHeartBulletSprite.gameObject, iTween.Hash("position",  _lifeHeartOrigPos,
																	"time",     FLY_UP_TWEEN_TIME,
																	"islocal",   false,
																	"onComplete", "FlyUpTweenCompleteHandle",
																	"onCompleteTarget", gameObject));
		
	}

	public void ResetHeartBullet()
	{
        _lifeHeartBulletSprite.alpha = 0;
	}

	void FlyUpTweenCompleteHandle()
	{
		StageManager.GetInstance().GotoStage(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
    }
    #endregion
}
