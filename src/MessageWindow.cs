/*
 * Creates, animates and destroys the game's pop-up windows and banners from prefabs set in the
 * inspector, parenting each one under this object. Most windows follow one pattern: a Show method
 * returns early if its field already holds a window, calls Hide to drop any plain message window,
 * instantiates the prefab at local y 1136, and chains two iTween moves (to y -40, then to 0) whose
 * completion callbacks are named by string. Close methods either destroy the window at once or run
 * the reverse two-leg move first, and most then call CloseDialog. Update counts frames to
 * auto-close the stage target banner and the splash banner. Tutorial-seen flags for each stage
 * persist in PlayerPrefs, and a static instance set in Start gives other classes access.
 */
using System;
using UnityEngine;

/// <summary>
/// Start overwrites the static _instance, so if two of these components exist, GetInstance returns
/// whichever started last.
/// </summary>
public class MessageWindow : MonoBehaviour
{
	/// <summary>
	/// Each prefab below is used only by its own Show method. If one is left unassigned,
	/// Instantiate fails the first time that window is requested.
	/// </summary>
	public GameObject messageWindowPrefab;

	public GameObject warningWindowPrefab;

	public GameObject purchaseDiamondsWindowPrefab;

	public GameObject purchaseCoinsWindowPrefab;

	public GameObject lifePurchaseWindowPrefab;

	public GameObject stageFailedWindowPrefab;

	public GameObject friendAppRequestWindowPrefab;

	public GameObject settingWindowPrefab;

	public GameObject miikWindowPrefab;

	public GameObject limitOfferWindowPrefab;

	public GameObject stageTargetBannerPrefab;

	public GameObject splashTimeBannerPrefab;

	public GameObject pauseWindowPrefab;

	public GameObject reviewWindowPrefab;

	public GameObject purchaseBoosterWindowPrefab;

	public GameObject trainingBoosterPrefab;

	public GameObject boostPurchasePrefab;

	public GameObject emailWindowPrefab;

	public GameObject firstPurchaseWindowPrefab;

	public GameObject fMessageWindowPrefab;

	public GameObject trainingWindowPrefab;

	public GameObject trainingWindowExPrefab;

	public GameObject boostUnlockMessagePrefab;

	public GameObject boostTrainingPrefab;

	public GameObject bossStageSelectorWindowPrefab;

	public GameObject touchToUseWindowPrefab;

	public GameObject OutMovesWindowPrefab;

	public GameObject dailyBonusWindowPrefab;

	public GameObject bonusFlashWindowPrefab;

	public GameObject firstPurchaseFlashWindowPrefab;

	public GameObject christmasPurchaseWindowPrefab;

	public GameObject christmasPurchaseFlashWindowPrefab;

	public GameObject buyBoosterWindowPrefab;

	/// <summary>
	/// Window that CloseDialog slides out and destroys. ShowWarning and ShowMessage destroy it at
	/// once with no animation, and DialogOn reports whether it is set.
	/// </summary>
	private GameObject _dialog;

	/// <summary>
	/// One field per live window. Null means the window is not showing, and each Show method checks
	/// this to avoid stacking a second copy; each Close method sets the field back to null after
	/// Destroy.
	/// </summary>
	private GameObject _diamondPurchaseWindow;

	private GameObject _coinsPurchaseWindow;

	private GameObject _lifePurchaseWindow;

	private GameObject _stageFailedWindow;

	private GameObject _stagePlayDialog;

	private GameObject _friendAppRequestWindow;

	private GameObject _backupDialog;

	private GameObject _settingWindow;

	private GameObject _miikWindow;

	private GameObject _LimitOfferWindow;

	private GameObject _stageTargetBanner;

	private GameObject _splashTimeBannerObject;

	private GameObject _pauseWindow;

	private GameObject _reviewWindow;

	private GameObject _boostPurchaseWindow;

	private GameObject _purchaseBoosterWindow;

	private GameObject _trainingBoosterWindow;

	private GameObject _emailWindow;

	private GameObject _firstPurchaseWindow;

	private GameObject _fMessageWindow;

	private GameObject _trainingWindow;

	private GameObject _boostUnlockMessageWindow;

	private GameObject _boostTrainingWindow;

	private GameObject _bossStageSelectorWindow;

	private GameObject _touchToUseWindow;

	private GameObject _outMovesWindow;

	private GameObject _dailyBonusWindow;

	private GameObject _bonusFlashWindow;

	private GameObject _firstPurchaseFlashWindow;

	private GameObject _christmasPurchaseWindow;

	private GameObject _christmasPurchaseFlashWindow;

	private GameObject _buyBoosterWindow;

	/// <summary>
	/// The plain warning or message window. Hide destroys only this field, and IsMessageWindowOn
	/// reports whether it exists.
	/// </summary>
	private GameObject _window;

	private GameObject _purchaseWindow;

	/// <summary>
	/// Set in Start, so GetInstance returns null to any caller that runs before this component's
	/// first frame.
	/// </summary>
	private static MessageWindow _instance;

	private int bonus;

	/// <summary>
	/// Code of the last window shown, read through Type. ShowWarning stores MESSAGE_WINDOW_WARNING,
	/// ShowMessage stores whatever code the caller passes, and the friend request, failure, booster
	/// and purchase windows store 4.
	/// </summary>
	private int _type;

	/// <summary>
	/// Countdown for the splash banner. It is armed when the banner finishes sliding in, and Update
	/// closes the banner after 60 frames.
	/// </summary>
	private bool _splashTimeBanner;

	private int _splashTimeTannerIndex;

	/// <summary>
	/// Seconds per tween leg. Every slide has two legs, so a window takes 0.4 s to settle in place
	/// or to leave.
	/// </summary>
	private float tweenTime = 0.2f;

	/// <summary>
	/// Overshoot distance. Windows pass y = -40 before settling at 0, and closing windows dip to
	/// -40 before moving up and away.
	/// </summary>
	private float boundValue = 40f;

	/// <summary>
	/// Exposed through BackBoostIndex. It starts at 1 and changes only when ShowBoostPurchaseWindow
	/// records the boost it is showing.
	/// </summary>
	private int _backBoostIndex = 1;

	/// <summary>
	/// Y position where a training banner should rest, including the +20 offset and any ad offset.
	/// OnTrainingInComplete1 reads it as the target of its tween.
	/// </summary>
	private int trainingTargetPos;

	/// <summary>
	/// Tutorial step: 1 after ShowStageTargetBanner starts a first-time step, 2 once
	/// CheckNextTrainingStep has shown the follow-up. The value 2 stops the follow-up from firing
	/// again.
	/// </summary>
	private int magicStepIndex;

	private int purchaseBoosterIndex = 1;

	/// <summary>
	/// Remembers the timed argument of the last training banner. OnTrainingInComplete2 starts the
	/// frame countdown only when it is true.
	/// </summary>
	private bool _timedFlag;

	/// <summary>
	/// CloseTrainingBanner does nothing unless this is true. It is set when a training banner is
	/// created and cleared once that banner is closed.
	/// </summary>
	private bool _trainingBannerShow;

	/// <summary>
	/// Countdown for the stage target banner. _bannerIndex counts frames after the banner settles,
	/// and Update closes the banner once the count passes BANNER_FRAME_MAX.
	/// </summary>
	private bool _showBanner;

	private int _bannerIndex;

	/// <summary>
	/// Prevents a second close tween on the stage target banner. Update's countdown and an outside
	/// call can both ask to close it.
	/// </summary>
	private bool _bannerClosing;

	/// <summary>
	/// Named local z depths for each window kind. Several kinds share a value; for example EMAIL,
	/// FIRSTPURCHASE and FACEBOOKMESSAGE are all -16.
	/// </summary>
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE = -18;

	private const int MESSAGE_WINDOW_Z_ORDER = -20;

	private const int MESSAGE_WINDOW_Z_SETTING_WINDOW = -40;

	private const int MESSAGE_WINDOW_Z_ORDER_1 = -16;

	private const int MESSAGE_WINDOW_Z_ORDER_7 = -17;

	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER = -39;

	private const int MESSAGE_WINDOW_Z_ORDER_WARNING_WINDOW = -32;

	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE = -30;

	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_CORNS = -29;

	private const int MESSAGE_WINDOW_Z_ORDER_EMAIL = -16;

	private const int MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE = -16;

	private const int MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE = -16;

	private const int MESSAGE_WINDOW_Z_ORDER_WARNING = -30;

	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_COINS = -26;

	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS = -30;

	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK = -28;

	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING = -21;

	private const int MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR = -15;

	private const int MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE = -14;

	private const int MESSAGE_WINDOW_Z_ORDER_OUT_MOVES = -18;

	public const int REASON_CONTINUE = 5;

	private const int MESSAGE_WINDOW_Z_ORDER_8 = -18;

	private const int MESSAGE_WINDOW_Z_ORDER_9 = -19;

	private const int MESSAGE_WINDOW_Z_ORDER_12 = -22;

	private const int MESSAGE_WINDOW_Z_ORDER_TRAINING = -26;

	private const int MESSAGE_WINDOW_Z_DAILY_BONUS = -22;

	private const int MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH = -33;

	private const int MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH = -33;

	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE = -16;

	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH = -33;

	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER = -34;

	/// <summary>
	/// Window type codes that callers compare against Type to learn which kind of message window
	/// was last shown.
	/// </summary>
	public const int MESSAGE_WINDOW_NEW_GAME_CONFIRM = 1;

	public const int MESSAGE_WINDOW_BUY_CORNS_CONFIRM = 2;

	public const int MESSAGE_WINDOW_WARNING = 3;

	public const int MESSAGE_WINDOW_PRUCHASE_CORNS = 4;

	public const int MESSAGE_WINDOW_PURCHASE_IN_GAME = 5;

	public const int MESSAGE_WINDOW_CUSTOMER_REVIEW = 6;

	public const int MESSAGE_WINDOW_EXIT_GAME_CONFIRM = 7;

	public const int MESSAGE_WINDOW_QUIT_GAME = 8;

	public const int MESSAGE_WINDOW_GIVE_UP_GAME = 9;

	/// <summary>
	/// Counted in Update calls, not seconds, so the banner's lifetime depends on frame rate. At 60
	/// fps, 120 frames is about 2 s.
	/// </summary>
	public const int BANNER_FRAME_MAX = 120;

	/// <summary>
	/// PlayerPrefs key stem. The stage number is appended, so stage 6's tutorial flag is stored
	/// under "StageTrainedRecordPrefix6".
	/// </summary>
	private const string STAGE_TRAINED_RECORD_PREFIX = "StageTrainedRecordPrefix";

	/// <summary>
	/// Values for friendAppRequestType. ConfirmFriendAppRequest acts only on
	/// FRIEND_APP_REQUEST_TYPE_LIFE.
	/// </summary>
	public const int FRIEND_APP_REQUEST_TYPE_NONE = 0;

	public const int FRIEND_APP_REQUEST_TYPE_LIFE = 1;

	public const int FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM = 2;

	/// <summary>
	/// Reward kinds that ShowBonusFlashWindow maps to an icon sprite and scale.
	/// </summary>
	public const int BONUS_TYPE_COINS = 1;

	public const int BONUS_TYPE_DIAMOND = 2;

	public const int BONUS_TYPE_PROP1 = 3;

	public const int BONUS_TYPE_PROP2 = 4;

	public const int BONUS_TYPE_PROP3 = 5;

	public const int BONUS_TYPE_PROP4 = 6;

	public const int BONUS_TYPE_LIFE = 7;

	/// <summary>
	/// Request kind and friend id saved by ShowFriendAppRequest, so ConfirmFriendAppRequest can act
	/// on them later without arguments.
	/// </summary>
	private int friendAppRequestType;

	private string friendId;

	/// <summary>
	/// Keeps the last non-null message. A later request shown with a null message reuses this text.
	/// </summary>
	private string appRequestMessage;

	// Use this for initialization
	void Start()
	{
		// Registers this component as the shared instance. Nothing else assigns _instance.
		_instance = this;
	}

	// Update is called once per frame
	void Update()
	{
		// Stage target banner countdown. The flag is cleared before closing, so
		// CloseStageTargetBanner is called once per countdown.
		if (_showBanner)
		{
			_bannerIndex++;
			// The close starts on the 121st frame after the banner settled, because the test is
			// strictly greater than 120.
			if (_bannerIndex > BANNER_FRAME_MAX)
			{
				_showBanner = false;
				CloseStageTargetBanner();
			}
		}
		// Splash banner countdown. It closes the banner after more than 60 frames, and the
		// banner's close completion then tells GameEngine that splash time has started.
		if (_splashTimeBanner)
		{
			_splashTimeTannerIndex++;
			if (_splashTimeTannerIndex > 60)
			{
				_splashTimeBanner = false;
				CloseSplashTimeBanner();
			}
		}
	}

	/// <summary>
	/// Returns the component registered in Start; null before then.
	/// </summary>
	public static MessageWindow GetInstance()
	{
		return _instance;
	}

	/// <summary>
	/// Shows a warning with the given text. Both the previous message window and any _dialog are
	/// destroyed immediately, with no tween, so only one plain message is ever shown.
	/// </summary>
	public void ShowWarning(string message)
	{
		// Hide clears _window before it is replaced below. Without it the old window would remain
		// in the scene with no reference to it.
		Hide();
		if (_dialog != null)
		{
			UnityEngine.Object.Destroy(_dialog);
			_dialog = null;
		}
		_window = (UnityEngine.Object.Instantiate(warningWindowPrefab) as GameObject);
		// Assigning transform.parent keeps the world transform, so the local scale and position
		// are reset right after to put the window at the parent's origin with z -32.
		_window.transform.parent = base.transform;
		_window.transform.localScale = new Vector3(1f, 1f, 1f);
		_window.transform.localPosition = new Vector3(0f, 0f, -32f);
		// The prefab must contain a child named Message-Label with a UILabel. Otherwise FindChild
		// returns null and the GetComponent call throws.
		UILabel uILabel = _window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		uILabel.text = message;
		_type = MESSAGE_WINDOW_WARNING;
	}

	/// <summary>
	/// Same as ShowWarning, but uses the general message prefab at z -18 and stores the caller's
	/// type code. Callers can then read Type to decide how to handle the response.
	/// </summary>
	public void ShowMessage(string title, string message, int type)
	{
		Hide();
		if (_dialog != null)
		{
			UnityEngine.Object.Destroy(_dialog);
			_dialog = null;
		}
		_window = (UnityEngine.Object.Instantiate(messageWindowPrefab) as GameObject);
		_window.transform.parent = base.transform;
		_window.transform.localScale = new Vector3(1f, 1f, 1f);
		_window.transform.localPosition = new Vector3(0f, 0f, -18f);
		UILabel uILabel = _window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		uILabel.text = message;
		_type = type;
	}

	/// <summary>
	/// Starts the two-leg exit of the stage play dialog: down to -40, then OnOutComplete11 moves it
	/// up to 1136, and OnOutComplete12 destroys it. Nothing happens if no dialog exists.
	/// </summary>
	public void CloseStagePlayDialog()
	{
		if (_stagePlayDialog != null)
		{
			// "onComplete" names a method that iTween invokes by string on onCompleteTarget.
			// Renaming a private callback breaks the chain without any compile error.
			iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnOutComplete11", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnOutComplete11()
	{
		iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0f, 1136f, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnOutComplete12", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Last step of the stage play dialog exit. It checks for null again because the object may
	/// have been destroyed elsewhere during the two tweens.
	/// </summary>
	private void OnOutComplete12()
	{
		if (_stagePlayDialog != null)
		{
			UnityEngine.Object.Destroy(_stagePlayDialog);
			_stagePlayDialog = null;
		}
	}

	public void ShowStagePlayDialog()
	{
	}

	/// <summary>
	/// Moves the stage play dialog to its resting position at z -9. No completion callback is
	/// attached.
	/// </summary>
	public void OnInComplete11()
	{
		iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0f, 0f, -9f), "time", tweenTime, "islocal", true));
	}

	public void ShowGamePassDialog()
	{
	}

	public void AddBonus()
	{
	}

	private void OnStagePassInComplete1()
	{
		AddBonus();
	}

	/// <summary>
	/// Settles the dialog at y 0, z -8. OnStagePassInComplete1 then calls AddBonus.
	/// </summary>
	private void OnStagePassInComplete()
	{
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0f, 0f, -8f), "time", tweenTime, "islocal", true, "onComplete", "OnStagePassInComplete1", "onCompleteTarget", base.gameObject));
	}

	public void ShowStagePass(int s)
	{
	}

	private void OnInComplete1()
	{
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0f, 0f, -8f), "time", tweenTime, "islocal", true));
	}

	public void ShowPauseDialog()
	{
	}

	public void ShowStepUp()
	{
	}

	public void ShowTimeUp()
	{
	}

	/// <summary>
	/// Slides _dialog out in two legs (to -40, then to 1136), after which OnOutComplete2 destroys
	/// it. Most Close methods call this, and it does nothing when _dialog is null.
	/// </summary>
	public void CloseDialog()
	{
		if (_dialog != null)
		{
			iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -8f), "time", tweenTime, "islocal", true, "onComplete", "OnOutComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnOutComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0f, 1136f, -8f), "time", tweenTime, "islocal", true, "onComplete", "OnOutComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Final step of CloseDialog. The null check covers ShowWarning or ShowMessage having destroyed
	/// _dialog while it was still tweening out.
	/// </summary>
	private void OnOutComplete2()
	{
		Debug.Log("OnOutComplete2 enter");
		if (_dialog != null)
		{
			Debug.Log("OnOutComplete2 destroy dialog");
			UnityEngine.Object.Destroy(_dialog);
			_dialog = null;
		}
	}

	/// <summary>
	/// Two-leg exit for the boost purchase window: to -40, then to 1400, then destroy. Call only
	/// while the window exists, because the field is passed straight to iTween.
	/// </summary>
	public void CloseBoostPurchaseWindow()
	{
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseBoostPurchaseWindowComplete1", "onCompleteTarget", base.gameObject));
	}

	private void OnCloseBoostPurchaseWindowComplete1()
	{
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0f, 1400f, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseBoostPurchaseWindowComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Destroys the boost purchase window once it is off screen, then runs CloseDialog for any
	/// dialog behind it.
	/// </summary>
	private void OnCloseBoostPurchaseWindowComplete2()
	{
		if (_boostPurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_boostPurchaseWindow);
			_boostPurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Boost index of the last boost purchase window shown, 1 by default.
	/// </summary>
	public int BackBoostIndex
	{
		get
		{
			return _backBoostIndex;
		}
	}

	/// <summary>
	/// Shows the boost purchase window for boost 1 to 5 and remembers the index in _backBoostIndex.
	/// A second call while the window is open is ignored, so the first index stays.
	/// </summary>
	public void ShowBoostPurchaseWindow(int boostIndex)
	{
		if (!(_boostPurchaseWindow != null))
		{
			Hide();
			_backBoostIndex = boostIndex;
			_boostPurchaseWindow = (UnityEngine.Object.Instantiate(boostPurchasePrefab) as GameObject);
			_boostPurchaseWindow.transform.parent = base.transform;
			_boostPurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_boostPurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -18f);
			UISprite uISprite = _boostPurchaseWindow.transform.FindChild("boostIcon").GetComponent(typeof(UISprite)) as UISprite;
			UILabel uILabel = _boostPurchaseWindow.transform.FindChild("price-Label").GetComponent(typeof(UILabel)) as UILabel;
			// Chooses the icon and price by index: 1→15, 2→24, 3→32, 4→28, 5→40; for example,
			// index 3 shows sprite "props3" priced 32. Any other index leaves the prefab's own
			// icon and label unchanged.
			switch (boostIndex)
			{
			case 1:
				uISprite.spriteName = "props1";
				uILabel.text = 15.ToString();
				break;
			case 2:
				uISprite.spriteName = "props2";
				uILabel.text = 24.ToString();
				break;
			case 3:
				uISprite.spriteName = "props3";
				uILabel.text = 32.ToString();
				break;
			case 4:
				uISprite.spriteName = "props4";
				uILabel.text = 28.ToString();
				break;
			case 5:
				uISprite.spriteName = "props5";
				uILabel.text = 40.ToString();
				break;
			}
			// First leg of the entrance, from 1136 down to -40. OnBoostPurchaseWindowInComplete1
			// then settles the window at 0.
			iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnBoostPurchaseWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnBoostPurchaseWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnBoostPurchaseWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnBoostPurchaseWindowInComplete2()
	{
	}

	/// <summary>
	/// Two-leg exit of the review window (to -40 at z -16, then 1400), then destroy and
	/// CloseDialog. Expects the window to exist.
	/// </summary>
	public void CloseReviewWindow()
	{
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseReviewWindowComplete1", "onCompleteTarget", base.gameObject));
	}

	private void OnCloseReviewWindowComplete1()
	{
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0f, 1400f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseReviewWindowComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnCloseReviewWindowComplete2()
	{
		if (_reviewWindow != null)
		{
			UnityEngine.Object.Destroy(_reviewWindow);
			_reviewWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the review window unless one is already open. OnCloseBannerComplete2 opens it
	/// after some stages' target banners close.
	/// </summary>
	public void ShowReviewWindow()
	{
		if (!(_reviewWindow != null))
		{
			Hide();
			_reviewWindow = (UnityEngine.Object.Instantiate(reviewWindowPrefab) as GameObject);
			_reviewWindow.transform.parent = base.transform;
			_reviewWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_reviewWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnReviewWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnReviewWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		// The settle leg also changes z from -16 to -20, so the window rests at a different depth
		// than it entered with.
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnReviewWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnReviewWindowInComplete2()
	{
	}

	/// <summary>
	/// Starts the pause window exit. The game stays paused until OnClosePauseWindowComplete2 runs,
	/// about 0.4 s later.
	/// </summary>
	public void ClosePauseWindow()
	{
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnClosePauseWindowComplete1", "onCompleteTarget", base.gameObject));
	}

	private void OnClosePauseWindowComplete1()
	{
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0f, 1400f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnClosePauseWindowComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// After the pause window is destroyed, GameResume runs last, so play resumes only once the
	/// window is off screen.
	/// </summary>
	private void OnClosePauseWindowComplete2()
	{
		if (_pauseWindow != null)
		{
			UnityEngine.Object.Destroy(_pauseWindow);
			_pauseWindow = null;
		}
		CloseDialog();
		GameEngine.GetInstance().GameResume();
	}

	/// <summary>
	/// Pauses the game before building the pause window. ClosePauseWindow's chain is what resumes
	/// it, so a pause from here must be closed through ClosePauseWindow.
	/// </summary>
	public void ShowPauseWindow()
	{
		if (!(_pauseWindow != null))
		{
			Hide();
			GameEngine.GetInstance().GamePause();
			_pauseWindow = (UnityEngine.Object.Instantiate(pauseWindowPrefab) as GameObject);
			_pauseWindow.transform.parent = base.transform;
			_pauseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_pauseWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnPauseWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnPauseWindowInComplete1()
	{
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0f, 0f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnPauseWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnPauseWindowInComplete2()
	{
	}

	/// <summary>
	/// Exit tween for the splash banner. Update calls this when the 60-frame countdown runs out. It
	/// expects the banner to exist.
	/// </summary>
	public void CloseSplashTimeBanner()
	{
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseSplashTimeBannerComplete1", "onCompleteTarget", base.gameObject));
	}

	private void OnCloseSplashTimeBannerComplete1()
	{
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0f, 1400f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseSplashTimeBannerComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Destroys the splash banner, then calls NotifySplashTimeStart, so the splash phase begins
	/// only after the banner is gone.
	/// </summary>
	private void OnCloseSplashTimeBannerComplete2()
	{
		if (_splashTimeBannerObject != null)
		{
			UnityEngine.Object.Destroy(_splashTimeBannerObject);
			_splashTimeBannerObject = null;
		}
		CloseDialog();
		GameEngine.GetInstance().NotifySplashTimeStart();
	}

	/// <summary>
	/// Slides in the splash banner unless one exists. OnSplashTimeBannerInComplete2 later arms the
	/// countdown that closes it automatically.
	/// </summary>
	public void ShowSplashTimeBanner()
	{
		if (!(_splashTimeBannerObject != null))
		{
			Hide();
			_splashTimeBannerObject = (UnityEngine.Object.Instantiate(splashTimeBannerPrefab) as GameObject);
			_splashTimeBannerObject.transform.parent = base.transform;
			_splashTimeBannerObject.transform.localScale = new Vector3(1f, 1f, 1f);
			_splashTimeBannerObject.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnSplashTimeBannerInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnSplashTimeBannerInComplete1()
	{
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnSplashTimeBannerInComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Arms the Update countdown once the banner has settled, so the 60 frames do not include the
	/// 0.4 s entrance.
	/// </summary>
	private void OnSplashTimeBannerInComplete2()
	{
		_splashTimeBanner = true;
		_splashTimeTannerIndex = 0;
	}

	/// <summary>
	/// True while either kind of training banner exists. Both kinds share the _trainingWindow
	/// field.
	/// </summary>
	public bool IsShowTrainingBanner()
	{
		return _trainingWindow != null;
	}

	/// <summary>
	/// Places a training banner at once, with no slide in, unless one already exists. It differs
	/// from ShowTrainingBanner only in the prefab used and the log line.
	/// </summary>
	public void ShowTrainingBannerEx(string text, bool timed, int targetX, int targetY)
	{
		if (!(_trainingWindow != null))
		{
			_trainingBannerShow = true;
			Hide();
			Debug.Log("ShowTrainingBannerEx  enter");
			_timedFlag = timed;
			// Adds a fixed +20 to the target y. An untimed banner also gets +42 when an ad banner
			// will be shown; for example, targetY -100 becomes -80, or -38 with an ad.
			targetY += 20;
			trainingTargetPos = targetY;
			if (!timed && AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos += 42;
				targetY += 42;
			}
			_trainingWindow = (UnityEngine.Object.Instantiate(trainingWindowExPrefab) as GameObject);
			_trainingWindow.transform.parent = base.transform;
			_trainingWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			// This starting position is overwritten by the final position set a few steps later.
			_trainingWindow.transform.localPosition = new Vector3(0f, 1136f, -26f);
			UILabel uILabel = _trainingWindow.transform.FindChild("message").GetComponent(typeof(UILabel)) as UILabel;
			uILabel.text = text;
			_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, -26f);
		}
	}

	/// <summary>
	/// Places a training banner using trainingWindowPrefab, with the same y offsets as
	/// ShowTrainingBannerEx. The window field is shared, so either one blocks the other while a
	/// banner is showing.
	/// </summary>
	public void ShowTrainingBanner(string text, bool timed, int targetX, int targetY)
	{
		if (!(_trainingWindow != null))
		{
			_trainingBannerShow = true;
			Hide();
			targetY += 20;
			_timedFlag = timed;
			trainingTargetPos = targetY;
			if (!timed && AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos += 42;
				targetY += 42;
			}
			_trainingWindow = (UnityEngine.Object.Instantiate(trainingWindowPrefab) as GameObject);
			_trainingWindow.transform.parent = base.transform;
			_trainingWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_trainingWindow.transform.localPosition = new Vector3(0f, 1136f, -26f);
			UILabel uILabel = _trainingWindow.transform.FindChild("message").GetComponent(typeof(UILabel)) as UILabel;
			uILabel.text = text;
			_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, -26f);
		}
	}

	/// <summary>
	/// Moves the training banner to x 0 and the stored trainingTargetPos at z -20, then calls
	/// OnTrainingInComplete2.
	/// </summary>
	private void OnTrainingInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_trainingWindow, iTween.Hash("position", new Vector3(0f, trainingTargetPos, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnTrainingInComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// For timed banners, arms the same frame countdown that Update uses for the stage target
	/// banner; untimed banners are left alone.
	/// </summary>
	private void OnTrainingInComplete2()
	{
		if (_timedFlag)
		{
			_showBanner = true;
			_bannerIndex = 0;
		}
	}

	/// <summary>
	/// Destroys the training banner at once, with no tween, only if one exists and
	/// _trainingBannerShow is set. It then lets GameEngine continue any pending training step.
	/// </summary>
	public void CloseTrainingBanner()
	{
		if (!(_trainingWindow == null) && _trainingBannerShow)
		{
			_trainingBannerShow = false;
			if (_trainingWindow != null)
			{
				UnityEngine.Object.Destroy(_trainingWindow);
				_trainingWindow = null;
			}
			CloseDialog();
			GameEngine.GetInstance().CheckTrainingPending();
		}
	}

	/// <summary>
	/// Exit leg that moves _stageTargetBanner to 1400, followed by OnCloseTrainingComplete2.
	/// </summary>
	private void OnCloseTrainingComplete1()
	{
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0f, 1400f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseTrainingComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Destroys the stage target banner, runs CloseDialog, then asks GameEngine for any pending
	/// training step.
	/// </summary>
	private void OnCloseTrainingComplete2()
	{
		if (_stageTargetBanner != null)
		{
			UnityEngine.Object.Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
		}
		CloseDialog();
		GameEngine.GetInstance().CheckTrainingPending();
	}

	public void CheckNextTrainingStepForStage4()
	{
	}

	public void CheckNextTrainingStepForStage3()
	{
	}

	/// <summary>
	/// Second tutorial step. For stages 1, 6, 14, 21, 27 and 34, it runs only while magicStepIndex
	/// is 1: it shows a timed follow-up banner, uncovers every cube and advances the step to 2.
	/// </summary>
	public void CheckNextTrainingStep()
	{
		// ShowTrainingBannerEx does nothing while a training window exists, but magicStepIndex
		// still advances. The first banner must be closed before this call for the follow-up text
		// to appear.
		if (UserManager.GetInstance().Stage == 1 && magicStepIndex == 1)
		{
			ShowTrainingBannerEx("Good job! Go on and collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			magicStepIndex = 2;
		}
		else if (UserManager.GetInstance().Stage == 6 && magicStepIndex == 1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("Great! Clear all the mud and collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if (UserManager.GetInstance().Stage == 14 && magicStepIndex == 1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("Great! Collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if (UserManager.GetInstance().Stage == 21 && magicStepIndex == 1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("Great! Collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if (UserManager.GetInstance().Stage == 27 && magicStepIndex == 1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("Great! Collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
		}
		else if (UserManager.GetInstance().Stage == 34 && magicStepIndex == 1)
		{
			magicStepIndex = 2;
			ShowTrainingBannerEx("Great! Collect required fishes to finish this level!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
		}
	}

	/// <summary>
	/// Starts the stage target banner exit: down to -40, then up to 1400, then destroy. It is
	/// ignored if there is no banner or a close is already in progress.
	/// </summary>
	public void CloseStageTargetBanner()
	{
		if (!(_stageTargetBanner == null) && !_bannerClosing)
		{
			_bannerClosing = true;
			iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseBannerComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnCloseBannerComplete1()
	{
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0f, 1400f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnCloseBannerComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Clears the closing guard first, so a later banner can be closed again, then destroys this
	/// one.
	/// </summary>
	private void OnCloseBannerComplete2()
	{
		_bannerClosing = false;
		if (_stageTargetBanner != null)
		{
			UnityEngine.Object.Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
		}
		CloseDialog();
		// Offers the review window on stages that are multiples of 4, above 7 and not 16, and only
		// while the review reward has not been given. Stage 8 qualifies; stages 4 and 16 do not.
		if (UserManager.GetInstance().Stage % 4 == 0 && UserManager.GetInstance().Stage > 7 && UserManager.GetInstance().Stage != 16 && !UserRewardManager.GetInstance().ReviewRewarded)
		{
			ShowReviewWindow();
		}
		// These hints and the view move run only through this close path, so a stage that shows a
		// tutorial banner instead of its target banner does not trigger them from here.
		GameBottomBannerView.GetInstance().CheckBoostHint();
		GameEngine.GetInstance().StartupViewWindowMove();
	}

	/// <summary>
	/// Reads the stage's PlayerPrefs flag. A missing key defaults to 0, so a stage never marked
	/// counts as untrained.
	/// </summary>
	public bool IsStageTrained(int t)
	{
		return PlayerPrefs.GetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 0) == 1;
	}

	/// <summary>
	/// Marks the stage as trained and saves right away, so the flag survives the app closing.
	/// </summary>
	public void SetStageTrained(int t)
	{
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Clears the tutorial flags for the ten stages that ShowStageTargetBanner checks (1, 6, 13,
	/// 14, 21, 27, 34, 43, 202, 203), then saves, so each tutorial will show again.
	/// </summary>
	public void ResetStageTrainFlag()
	{
		PlayerPrefs.SetInt("StageTrainedRecordPrefix1", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix6", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix13", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix14", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix21", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix27", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix34", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix43", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix202", 0);
		PlayerPrefs.SetInt("StageTrainedRecordPrefix203", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shown at stage start. A stage's one-time tutorial takes priority over the target banner, and
	/// the else-if chain means at most one tutorial runs per call.
	/// </summary>
	public void ShowStageTargetBanner()
	{
		if (UserManager.GetInstance().Stage == 1 && !IsStageTrained(1))
		{
			// An untimed banner at (41, -100). CoverCubesExceptPos and GameHint receive the
			// integer arrays as they stand; magicStepIndex = 1 lets CheckNextTrainingStep show the
			// follow-up later.
			ShowTrainingBanner("Swipe fish to match three!", false, 41, -100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[8]
			{
				2,
				3,
				3,
				3,
				3,
				4,
				3,
				5
			});
			GameHint.GetInstance().Show(new int[4]
			{
				3,
				3,
				2,
				3
			});
			magicStepIndex = 1;
			// Marked trained at once, before the player finishes the step, so leaving the stage
			// early still counts the tutorial as seen.
			SetStageTrained(1);
		}
		else if (UserManager.GetInstance().Stage == 6 && !IsStageTrained(6))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("Match fishes to clear the mud!", false, -40, 100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[8]
			{
				5,
				3,
				5,
				4,
				5,
				5,
				4,
				3
			});
			GameHint.GetInstance().Show(new int[4]
			{
				4,
				3,
				5,
				3
			});
			SetStageTrained(6);
		}
		else if (UserManager.GetInstance().Stage == 13 && !IsStageTrained(13))
		{
			magicStepIndex = 1;
			ShowTrainingBannerEx("Match fishes to defeat the Gummy Shark!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(13);
		}
		else if (UserManager.GetInstance().Stage == 14 && !IsStageTrained(14))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("Mushroom will be destroyed when matching fishes next it!", false, -80, 100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[8]
			{
				4,
				2,
				5,
				2,
				6,
				2,
				5,
				3
			});
			GameHint.GetInstance().Show(new int[4]
			{
				5,
				2,
				5,
				3
			});
			SetStageTrained(14);
		}
		else if (UserManager.GetInstance().Stage == 21 && !IsStageTrained(21))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("Make the Lobster grow up by matching fishes next it!", false, -120, -140);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[10]
			{
				2,
				1,
				2,
				2,
				2,
				3,
				3,
				3,
				3,
				2
			});
			GameHint.GetInstance().Show(new int[4]
			{
				3,
				3,
				2,
				3
			});
			SetStageTrained(21);
		}
		else if (UserManager.GetInstance().Stage == 27 && !IsStageTrained(27))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("Match the egg to make it grow up to a Fish!", false, 40, -220);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[8]
			{
				1,
				3,
				1,
				4,
				1,
				5,
				2,
				5
			});
			GameHint.GetInstance().Show(new int[4]
			{
				2,
				5,
				1,
				5
			});
			SetStageTrained(27);
		}
		else if (UserManager.GetInstance().Stage == 34 && !IsStageTrained(34))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("Match fishes to unlock the frozen fish!", false, -40, 20);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[8]
			{
				4,
				2,
				4,
				3,
				4,
				4,
				5,
				3
			});
			GameHint.GetInstance().Show(new int[4]
			{
				5,
				3,
				4,
				3
			});
			SetStageTrained(34);
		}
		else if (UserManager.GetInstance().Stage == 43 && !IsStageTrained(43))
		{
			ShowTrainingBannerEx("Bring the magic bottle to the bottom line to collect it!", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(43);
		}
		else if (UserManager.GetInstance().Stage == 202 && !IsStageTrained(202))
		{
			ShowTrainingBannerEx("Try to rescue the trapped fish(make number to 0) by matching! The trapped fish will move around.", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(202);
		}
		else if (UserManager.GetInstance().Stage == 203 && !IsStageTrained(203))
		{
			ShowTrainingBannerEx("Try to rescue the muddy fish(make number to 0) by matching! The muddy fish cannot be moved.", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(203);
		}
		else
		{
			// Default path: builds the stage target banner unless one exists. It enters through
			// OnBannerInComplete1 and 2, which start the 120-frame auto-close.
			if (!(_stageTargetBanner != null))
			{
				Hide();
				_stageTargetBanner = (UnityEngine.Object.Instantiate(stageTargetBannerPrefab) as GameObject);
				_stageTargetBanner.transform.parent = base.transform;
				_stageTargetBanner.transform.localScale = new Vector3(1f, 1f, 1f);
				_stageTargetBanner.transform.localPosition = new Vector3(0f, 1136f, -16f);
				StageTargetGatherObj stageTargetGatherObj = _stageTargetBanner.GetComponent(typeof(StageTargetGatherObj)) as StageTargetGatherObj;
				// The banner component switches to its boss layout in boss mode and to its gather
				// layout in every other mode.
				if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_BOSS)
				{
					stageTargetGatherObj.ShowBoss();
				}
				else
				{
					stageTargetGatherObj.ShowGather();
				}
				UILabel uILabel = _stageTargetBanner.transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
				// Builds the goal text from StageManager's mode. Each mode except boss appends the
				// move count when it is positive; for example, a target of 5000 with 20 moves
				// gives "Reach 5000 score.\nYou have 20 moves".
				switch (StageManager.GetInstance().StageMode)
				{
				case StageManager.STAGE_MODE_SCORE:
				{
					uILabel.text = "Reach " + StageManager.GetInstance().TargetScore + " score.";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_MUD_CLEAR:
				{
					uILabel.text = "Clear all the mud";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_GATHER:
				{
					uILabel.text = "Gather required fishes";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_BOSS:
					uILabel.text = "Beat the boss!";
					break;
				case StageManager.STAGE_MODE_DIAMOND:
				{
					uILabel.text = "Bring " + StageManager.GetInstance().TargetDiamondNum + " MagicBeans to the bottom.";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_MUSHROOM:
				{
					uILabel.text = "Clear all mushrooms";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_ENEMY:
				{
					uILabel.text = "Clear all monsters";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_EGG:
				{
					uILabel.text = "Collect birds";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_FLOWER:
				{
					uILabel.text = "Grow your conch";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_PIG:
				{
					uILabel.text = "Catch pigs which eat your fishes";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_RESCUE:
				{
					uILabel.text = "Rescue trapped fishes!";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_RESCUE_FROM_MUD:
				{
					uILabel.text = "Rescue muddy fishes!";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				case StageManager.STAGE_MODE_COLOR_SQE:
				{
					uILabel.text = "Fullfill colored fishes!";
					if (StageManager.GetInstance().StageMoves > 0)
					{
						uILabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
					}
					break;
				}
				}
				// The text is filled in before the slide begins, so the banner enters already
				// showing its goal. A mode not listed keeps the prefab's label text.
				iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnBannerInComplete1", "onCompleteTarget", base.gameObject));
			}
		}
	}

	/// <summary>
	/// Settles the banner at y 0, and changes z from -16 to -20.
	/// </summary>
	private void OnBannerInComplete1()
	{
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnBannerInComplete2", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Resets and arms the frame countdown once the banner is in place.
	/// </summary>
	private void OnBannerInComplete2()
	{
		_showBanner = true;
		_bannerIndex = 0;
	}

	/// <summary>
	/// Destroys the setting window at once, with no exit tween, then runs CloseDialog. The same
	/// immediate close is used by most of the simpler windows below.
	/// </summary>
	public void CloseSettingWindow()
	{
		if (_settingWindow != null)
		{
			UnityEngine.Object.Destroy(_settingWindow);
			_settingWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the setting window at z -40 unless it is already open.
	/// </summary>
	public void ShowSettingWindow()
	{
		if (!(_settingWindow != null))
		{
			Hide();
			_settingWindow = (UnityEngine.Object.Instantiate(settingWindowPrefab) as GameObject);
			_settingWindow.transform.parent = base.transform;
			_settingWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_settingWindow.transform.localPosition = new Vector3(0f, 1136f, -40f);
			iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -40f), "time", tweenTime, "islocal", true, "onComplete", "OnSettingWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnSettingWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0f, 0f, -40f), "time", tweenTime, "islocal", true, "onComplete", "OnSettingWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnSettingWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the Miik window, followed by CloseDialog.
	/// </summary>
	public void CloseMiikWindow()
	{
		if (_miikWindow != null)
		{
			UnityEngine.Object.Destroy(_miikWindow);
			_miikWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the Miik window at z -20 unless it is already open.
	/// </summary>
	public void ShowMiikWindow()
	{
		if (!(_miikWindow != null))
		{
			Hide();
			_miikWindow = (UnityEngine.Object.Instantiate(miikWindowPrefab) as GameObject);
			_miikWindow.transform.parent = base.transform;
			_miikWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_miikWindow.transform.localPosition = new Vector3(0f, 1136f, -20f);
			iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnMiikWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnMiikWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnMiikWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnMiikWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the limited offer window, followed by CloseDialog.
	/// </summary>
	public void CloseLimitOfferWindow()
	{
		if (_LimitOfferWindow != null)
		{
			UnityEngine.Object.Destroy(_LimitOfferWindow);
			_LimitOfferWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the limited offer only while LimitTimeProductManager reports it enabled and no offer
	/// window is open.
	/// </summary>
	public void ShowLimitOfferWindow()
	{
		if (LimitTimeProductManager.GetInstance().IsOfferEnable() && !(_LimitOfferWindow != null))
		{
			Hide();
			// Marks the offer as notified before the window appears, so the flag is set even if
			// the player never interacts with it.
			LimitTimeProductManager.GetInstance().OfferNotifyed = true;
			_LimitOfferWindow = (UnityEngine.Object.Instantiate(limitOfferWindowPrefab) as GameObject);
			_LimitOfferWindow.transform.parent = base.transform;
			_LimitOfferWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_LimitOfferWindow.transform.localPosition = new Vector3(0f, 1136f, -20f);
			iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnLimitOfferWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnLimitOfferWindowInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnLimitOfferWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnLimitOfferWindowInComplete2()
	{
	}

	/// <summary>
	/// Acts on the request saved by ShowFriendAppRequest. Only the life type does anything, by
	/// sending a life to the stored friendId; the other types are accepted with no effect.
	/// </summary>
	public void ConfirmFriendAppRequest()
	{
		switch (friendAppRequestType)
		{
		case FRIEND_APP_REQUEST_TYPE_NONE:
			break;
		case FRIEND_APP_REQUEST_TYPE_LIFE:
			FacebookLeaderboardPannel.GetInstance().GiveFriendLife(friendId);
			break;
		case FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM:
			break;
		}
	}

	/// <summary>
	/// Immediate close of the friend request window, followed by CloseDialog. The stored friendId
	/// and request type remain set.
	/// </summary>
	public void CloseFriendAppRequest()
	{
		if (_friendAppRequestWindow != null)
		{
			UnityEngine.Object.Destroy(_friendAppRequestWindow);
			_friendAppRequestWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Fills in and slides in the friend request window unless one is already open. The saved id,
	/// message and type feed ConfirmFriendAppRequest.
	/// </summary>
	public void ShowFriendAppRequest(string fid, string friendName, string message, int requestType)
	{
		if (!(_friendAppRequestWindow != null))
		{
			Hide();
			if (message != null)
			{
				appRequestMessage = message;
			}
			friendId = fid;
			Debug.Log("ShowFriendAppRequest  request type=" + requestType);
			// A null name is looked up from the friend's id, so callers may pass only the id.
			if (friendName == null)
			{
				friendName = FacebookLeaderboardPannel.GetInstance().GetFriendNameByFacebookId(fid);
			}
			_friendAppRequestWindow = (UnityEngine.Object.Instantiate(friendAppRequestWindowPrefab) as GameObject);
			_friendAppRequestWindow.transform.parent = base.transform;
			_friendAppRequestWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_friendAppRequestWindow.transform.localPosition = new Vector3(0f, 1136f, -20f);
			UILabel uILabel = _friendAppRequestWindow.transform.FindChild("FriendName-Label").GetComponent(typeof(UILabel)) as UILabel;
			UILabel uILabel2 = _friendAppRequestWindow.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
			UITexture uITexture = _friendAppRequestWindow.transform.FindChild("FriendProfile-Texture").GetComponent(typeof(UITexture)) as UITexture;
			uILabel.text = friendName;
			uILabel2.text = appRequestMessage;
			// Uses the cached profile picture when one exists, wrapped in a new unlit transparent
			// material created on each call. Otherwise it falls back to the default player
			// material.
			Texture2D profile = UserProfileImageManager.GetInstance().GetProfile(fid);
			if (profile != null)
			{
				uITexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				uITexture.material.mainTexture = profile;
			}
			else
			{
				uITexture.material = FacebookPlayer.GetInstance()._playerMDefault;
			}
			_type = 4;
			// The request type is saved last, just before the slide starts.
			friendAppRequestType = requestType;
			iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnFriendAppRequestInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnFriendAppRequestInComplete1()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0f, 0f, -20f), "time", tweenTime, "islocal", true, "onComplete", "OnFriendAppRequestInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnFriendAppRequestInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the stage failed window, followed by CloseDialog.
	/// </summary>
	public void StageFailedClose()
	{
		if (_stageFailedWindow != null)
		{
			UnityEngine.Object.Destroy(_stageFailedWindow);
			_stageFailedWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the failure window only if neither it nor the out-of-moves window is open, and only
	/// when the player quit (userExit) or no moves remain. For example, userExit false with 3 moves
	/// left shows nothing.
	/// </summary>
	public void StageFailed(bool userExit = false)
	{
		if (!(_stageFailedWindow != null) && !(_outMovesWindow != null) && (userExit || StageManager.GetInstance().StageMoves <= 0))
		{
			Hide();
			_stageFailedWindow = (UnityEngine.Object.Instantiate(stageFailedWindowPrefab) as GameObject);
			_stageFailedWindow.transform.parent = base.transform;
			_stageFailedWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_stageFailedWindow.transform.localPosition = new Vector3(0f, 1136f, -17f);
			_type = 4;
			iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -17f), "time", tweenTime, "islocal", true, "onComplete", "OnStageFailedInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnStageFailedInComplete()
	{
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0f, 0f, -17f), "time", tweenTime, "islocal", true, "onComplete", "OnStageFailedOutComplete", "onCompleteTarget", base.gameObject));
	}

	/// <summary>
	/// Runs after the failure window settles: reports the failure to LifeManager, then shows the
	/// one-time first-failure notice if it has not been shown before.
	/// </summary>
	private void OnStageFailedOutComplete()
	{
		LifeManager.GetInstance().NotifyStageFailed();
		if (LifeManager.GetInstance().IsFirstFailling() && !LifeManager.GetInstance().IsFirstFailedTrained())
		{
			// The notice is marked as shown right away, so it appears only once, and only on a
			// first failure.
			ShowTrainingBannerEx("You Failed! Don't worry! You will not lose you life in the first one hour!", true, 0, 0);
			LifeManager.GetInstance().SetFirstFailedTrained();
		}
	}

	/// <summary>
	/// Immediate close of the booster purchase window, followed by CloseDialog.
	/// </summary>
	public void ClosePurchaseBooster()
	{
		if (_purchaseBoosterWindow != null)
		{
			UnityEngine.Object.Destroy(_purchaseBoosterWindow);
			_purchaseBoosterWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Boost index of the last booster purchase window shown, 1 by default.
	/// </summary>
	public int PurchaseBoosterIndex
	{
		get
		{
			return purchaseBoosterIndex;
		}
	}

	/// <summary>
	/// Builds the booster purchase window at z -39, storing the index for PurchaseBoosterIndex.
	/// Boost 1 to 5 chooses icon, description and price.
	/// </summary>
	public void ShowPurchaseBooster(int boostIndex)
	{
		if (!(_purchaseBoosterWindow != null))
		{
			Hide();
			_purchaseBoosterWindow = (UnityEngine.Object.Instantiate(purchaseBoosterWindowPrefab) as GameObject);
			_purchaseBoosterWindow.transform.parent = base.transform;
			_purchaseBoosterWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_purchaseBoosterWindow.transform.localPosition = new Vector3(0f, 1136f, -39f);
			purchaseBoosterIndex = boostIndex;
			UISprite uISprite = _purchaseBoosterWindow.transform.FindChild("boostIcon").GetComponent(typeof(UISprite)) as UISprite;
			UILabel uILabel = _purchaseBoosterWindow.transform.FindChild("descLabel").GetComponent(typeof(UILabel)) as UILabel;
			UILabel uILabel2 = _purchaseBoosterWindow.transform.FindChild("ButtonTextLabel").GetComponent(typeof(UILabel)) as UILabel;
			// Prices: 1→150, 2→210, 3→270, 4→180, 5→360. The sprite names differ from
			// ShowBoostPurchaseWindow's table: index 2 uses "props22" and index 3 uses "props2".
			// Other indices leave the prefab's content unchanged.
			switch (boostIndex)
			{
			case 1:
				uISprite.spriteName = "props1";
				uILabel.text = "Harvest a single fruit.";
				uILabel2.text = "Buy For " + 150;
				break;
			case 2:
				uISprite.spriteName = "props22";
				uILabel.text = "Add three random power spirit.";
				uILabel2.text = "Buy For " + 210;
				break;
			case 3:
				uISprite.spriteName = "props2";
				uILabel.text = "Harvest a whole row of fishes.";
				uILabel2.text = "Buy For " + 270;
				break;
			case 4:
				uISprite.spriteName = "props3";
				uILabel.text = "Increase all fishes' output by one.";
				uILabel2.text = "Buy For " + 180;
				break;
			case 5:
				uISprite.spriteName = "props4";
				uILabel.text = "Harvest all fishes with a same kind.";
				uILabel2.text = "Buy For " + 360;
				break;
			}
			_type = 4;
			iTween.MoveTo(_purchaseBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -39f), "time", tweenTime, "islocal", true, "onComplete", "OnurchaseBoosterInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	/// <summary>
	/// Settles the booster purchase window at y 0. The callback name is spelled "OnurchaseBooster…"
	/// and must match the string used in the tween.
	/// </summary>
	private void OnurchaseBoosterInComplete()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_purchaseBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f, -39f), "time", tweenTime, "islocal", true, "onComplete", "OnurchaseBoosterOutComplete", "onCompleteTarget", base.gameObject));
	}

	private void OnurchaseBoosterOutComplete()
	{
	}

	/// <summary>
	/// Immediate close of the booster training window, followed by CloseDialog.
	/// </summary>
	public void CloseTrainingBooster()
	{
		if (_trainingBoosterWindow != null)
		{
			UnityEngine.Object.Destroy(_trainingBoosterWindow);
			_trainingBoosterWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Same icon and description table as ShowPurchaseBooster but with no price, placed at z -17.
	/// </summary>
	public void ShowTrainingBooster(int boostIndex)
	{
		if (!(_trainingBoosterWindow != null))
		{
			Hide();
			_trainingBoosterWindow = (UnityEngine.Object.Instantiate(trainingBoosterPrefab) as GameObject);
			_trainingBoosterWindow.transform.parent = base.transform;
			_trainingBoosterWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_trainingBoosterWindow.transform.localPosition = new Vector3(0f, 1136f, -17f);
			UISprite uISprite = _trainingBoosterWindow.transform.FindChild("boostIcon").GetComponent(typeof(UISprite)) as UISprite;
			UILabel uILabel = _trainingBoosterWindow.transform.FindChild("descLabel").GetComponent(typeof(UILabel)) as UILabel;
			switch (boostIndex)
			{
			case 1:
				uISprite.spriteName = "props1";
				uILabel.text = "Harvest a single fruit.";
				break;
			case 2:
				uISprite.spriteName = "props22";
				uILabel.text = "Add three random power spirit.";
				break;
			case 3:
				uISprite.spriteName = "props2";
				uILabel.text = "Harvest the whole row fishes.";
				break;
			case 4:
				uISprite.spriteName = "props3";
				uILabel.text = "Increase all fishes' output by one.";
				break;
			case 5:
				uISprite.spriteName = "props4";
				uILabel.text = "Harvest all fishes with a same kind.";
				break;
			}
			_type = 4;
			iTween.MoveTo(_trainingBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -17f), "time", tweenTime, "islocal", true, "onComplete", "OnTrainingBoosterInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnTrainingBoosterInComplete()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_trainingBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f, -17f), "time", tweenTime, "islocal", true, "onComplete", "OnTrainingBoosterOutComplete", "onCompleteTarget", base.gameObject));
	}

	private void OnTrainingBoosterOutComplete()
	{
	}

	/// <summary>
	/// Immediate close of the life purchase window, followed by CloseDialog. PurchaseDiamonds and
	/// PurchaseCoins call it too.
	/// </summary>
	public void PurchaseLifeClose()
	{
		if (_lifePurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_lifePurchaseWindow);
			_lifePurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the life purchase window at z -30 unless it is already open, and sets Type to 4.
	/// </summary>
	public void PurchaseLife()
	{
		if (!(_lifePurchaseWindow != null))
		{
			Hide();
			_lifePurchaseWindow = (UnityEngine.Object.Instantiate(lifePurchaseWindowPrefab) as GameObject);
			_lifePurchaseWindow.transform.parent = base.transform;
			_lifePurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_lifePurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -30f);
			_type = 4;
			iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseLifeInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnPurchaseLifeInComplete()
	{
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseLifeOutComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnPurchaseLifeOutComplete2()
	{
	}

	public void PurchaseDiamondsClose()
	{
		if (_diamondPurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_diamondPurchaseWindow);
			_diamondPurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Opens the diamond store. It first closes any life purchase window, which also triggers
	/// CloseDialog, so the store is not stacked over it.
	/// </summary>
	public void PurchaseDiamonds()
	{
		if (!(_diamondPurchaseWindow != null))
		{
			Hide();
			PurchaseLifeClose();
			_diamondPurchaseWindow = (UnityEngine.Object.Instantiate(purchaseDiamondsWindowPrefab) as GameObject);
			_diamondPurchaseWindow.transform.parent = base.transform;
			_diamondPurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_diamondPurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -30f);
			_type = 4;
			iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseDiamondsInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnPurchaseDiamondsInComplete()
	{
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseDiamondsOutComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnPurchaseDiamondsOutComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the coin store, followed by CloseDialog.
	/// </summary>
	public void PurchaseCoinsClose()
	{
		if (_coinsPurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_coinsPurchaseWindow);
			_coinsPurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Opens the coin store, closing any life purchase window first, in the same way as
	/// PurchaseDiamonds.
	/// </summary>
	public void PurchaseCoins()
	{
		if (!(_coinsPurchaseWindow != null))
		{
			Hide();
			PurchaseLifeClose();
			_coinsPurchaseWindow = (UnityEngine.Object.Instantiate(purchaseCoinsWindowPrefab) as GameObject);
			_coinsPurchaseWindow.transform.parent = base.transform;
			_coinsPurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_coinsPurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -30f);
			_type = 4;
			iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseCoinsInComplete", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnPurchaseCoinsInComplete()
	{
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -30f), "time", tweenTime, "islocal", true, "onComplete", "OnPurchaseCoinsOutComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnPurchaseCoinsOutComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the email window, followed by CloseDialog.
	/// </summary>
	public void CloseEmailWindow()
	{
		if (_emailWindow != null)
		{
			UnityEngine.Object.Destroy(_emailWindow);
			_emailWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the email window at z -16 unless it is already open.
	/// </summary>
	public void ShowEmailWindow()
	{
		if (!(_emailWindow != null))
		{
			Hide();
			_emailWindow = (UnityEngine.Object.Instantiate(emailWindowPrefab) as GameObject);
			_emailWindow.transform.parent = base.transform;
			_emailWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_emailWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnEmailWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnEmailWindowInComplete1()
	{
		iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0f, 0f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnEmailWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnEmailWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the first-purchase flash window, followed by CloseDialog.
	/// </summary>
	public void CloseFirstPurchaseSplashWindow()
	{
		if (_firstPurchaseFlashWindow != null)
		{
			UnityEngine.Object.Destroy(_firstPurchaseFlashWindow);
			_firstPurchaseFlashWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the first-purchase flash window at z -33 unless it is already open.
	/// </summary>
	public void ShowFirstPurchaseSplashWindow()
	{
		if (!(_firstPurchaseFlashWindow != null))
		{
			Hide();
			_firstPurchaseFlashWindow = (UnityEngine.Object.Instantiate(firstPurchaseFlashWindowPrefab) as GameObject);
			_firstPurchaseFlashWindow.transform.parent = base.transform;
			_firstPurchaseFlashWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_firstPurchaseFlashWindow.transform.localPosition = new Vector3(0f, 1136f, -33f);
			iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnFirstPurchaseSplashWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnFirstPurchaseSplashWindowInComplete1()
	{
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0f, 0f, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnFirstPurchaseSplashWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnFirstPurchaseSplashWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the holiday purchase flash window, followed by CloseDialog.
	/// </summary>
	public void CloseChristmasPurchaseSplashWindow()
	{
		if (_christmasPurchaseFlashWindow != null)
		{
			UnityEngine.Object.Destroy(_christmasPurchaseFlashWindow);
			_christmasPurchaseFlashWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the holiday purchase flash with the amount prefixed by a plus sign; for example, 50
	/// becomes "+50".
	/// </summary>
	public void ShowChristmasPurchaseSplashWindow(int amt)
	{
		if (!(_christmasPurchaseFlashWindow != null))
		{
			Hide();
			_christmasPurchaseFlashWindow = (UnityEngine.Object.Instantiate(christmasPurchaseFlashWindowPrefab) as GameObject);
			_christmasPurchaseFlashWindow.transform.parent = base.transform;
			_christmasPurchaseFlashWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_christmasPurchaseFlashWindow.transform.localPosition = new Vector3(0f, 1136f, -33f);
			UILabel uILabel = _christmasPurchaseFlashWindow.transform.FindChild("AmtLabel").GetComponent(typeof(UILabel)) as UILabel;
			uILabel.text = "+" + amt.ToString();
			iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnChristmasPurchaseSplashWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnChristmasPurchaseSplashWindowInComplete1()
	{
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0f, 0f, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnChristmasPurchaseSplashWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnChristmasPurchaseSplashWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the bonus flash window, followed by CloseDialog.
	/// </summary>
	public void CloseBonusFlashWindow()
	{
		if (_bonusFlashWindow != null)
		{
			UnityEngine.Object.Destroy(_bonusFlashWindow);
			_bonusFlashWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows a reward popup: the icon and its scale come from bonusType, and the amount is written
	/// as "+ " and the number, for example "+ 100".
	/// </summary>
	public void ShowBonusFlashWindow(int bonusType, int bonusAmount, bool spinBonus = false)
	{
		if (!(_bonusFlashWindow != null))
		{
			Hide();
			_bonusFlashWindow = (UnityEngine.Object.Instantiate(bonusFlashWindowPrefab) as GameObject);
			_bonusFlashWindow.transform.parent = base.transform;
			_bonusFlashWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_bonusFlashWindow.transform.localPosition = new Vector3(0f, 1136f, -33f);
			UISprite uISprite = _bonusFlashWindow.transform.FindChild("bonusIcon").GetComponent(typeof(UISprite)) as UISprite;
			UILabel uILabel = _bonusFlashWindow.transform.FindChild("bonusAmount").GetComponent(typeof(UILabel)) as UILabel;
			UILabel uILabel2 = _bonusFlashWindow.transform.FindChild("TitleLabel").GetComponent(typeof(UILabel)) as UILabel;
			// The title is overwritten only for spin bonuses. Otherwise the prefab's own title
			// stays.
			if (spinBonus)
			{
				uILabel2.text = "Spin Bonus";
			}
			// Coins and diamonds use their own scales (130×108 and 190×162); props and life use
			// 150×150. An unknown type leaves the prefab icon in place.
			switch (bonusType)
			{
			case BONUS_TYPE_COINS:
				uISprite.spriteName = "PopWindowCoins";
				uISprite.transform.localScale = new Vector3(130f, 108f, 1f);
				break;
			case BONUS_TYPE_DIAMOND:
				uISprite.spriteName = "PopWindowDiamond";
				uISprite.transform.localScale = new Vector3(190f, 162f, 1f);
				break;
			case BONUS_TYPE_PROP1:
				uISprite.spriteName = "props1";
				uISprite.transform.localScale = new Vector3(150f, 150f, 1f);
				break;
			case BONUS_TYPE_PROP2:
				uISprite.spriteName = "props2";
				uISprite.transform.localScale = new Vector3(150f, 150f, 1f);
				break;
			case BONUS_TYPE_PROP3:
				uISprite.spriteName = "props3";
				uISprite.transform.localScale = new Vector3(150f, 150f, 1f);
				break;
			case BONUS_TYPE_PROP4:
				uISprite.spriteName = "props4";
				uISprite.transform.localScale = new Vector3(150f, 150f, 1f);
				break;
			case BONUS_TYPE_LIFE:
				uISprite.spriteName = "SettingLifeHeartSmall";
				uISprite.transform.localScale = new Vector3(150f, 150f, 1f);
				break;
			}
			uILabel.text = "+ " + bonusAmount;
			iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnBonusFlashWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnBonusFlashWindowInComplete1()
	{
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0f, 0f, -33f), "time", tweenTime, "islocal", true, "onComplete", "OnBonusFlashWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnBonusFlashWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the daily bonus window, followed by CloseDialog.
	/// </summary>
	public void CloseDailyBonusWindow()
	{
		if (_dailyBonusWindow != null)
		{
			UnityEngine.Object.Destroy(_dailyBonusWindow);
			_dailyBonusWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the daily bonus window at z -22. When the next unclaimed item is past 9, the item
	/// list is scrolled up first.
	/// </summary>
	public void ShowDailyBonusWindow()
	{
		if (!(_dailyBonusWindow != null))
		{
			Hide();
			_dailyBonusWindow = (UnityEngine.Object.Instantiate(dailyBonusWindowPrefab) as GameObject);
			_dailyBonusWindow.transform.parent = base.transform;
			_dailyBonusWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_dailyBonusWindow.transform.localPosition = new Vector3(0f, 1136f, -22f);
			int nextUnCheckedItem = DailyBonusManager.GetInstance().GetNextUnCheckedItem();
			if (nextUnCheckedItem > 9)
			{
				// Moves the panel up 275 and moves its clip range down 275 in the panel's local
				// space. The clipped area stays where it was on screen while the items inside
				// shift up by 275.
				UIPanel uIPanel = _dailyBonusWindow.transform.FindChild("bonusPanel").GetComponent(typeof(UIPanel)) as UIPanel;
				uIPanel.transform.localPosition = new Vector3(uIPanel.transform.localPosition.x, uIPanel.transform.localPosition.y + 275f, uIPanel.transform.localPosition.z);
				uIPanel.clipRange = new Vector4(uIPanel.clipRange.x, uIPanel.clipRange.y - 275f, uIPanel.clipRange.z, uIPanel.clipRange.w);
			}
			iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -22f), "time", tweenTime, "islocal", true, "onComplete", "OnDailyBonusWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnDailyBonusWindowInComplete1()
	{
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0f, 0f, -22f), "time", tweenTime, "islocal", true, "onComplete", "OnDailyBonusWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnDailyBonusWindowInComplete2()
	{
	}

	/// <summary>
	/// True while the out-of-moves window exists. StageFailed also checks this.
	/// </summary>
	public bool IsOutMovesWindowShow()
	{
		return _outMovesWindow != null;
	}

	/// <summary>
	/// Immediate close of the out-of-moves window, followed by CloseDialog.
	/// </summary>
	public void CloseOutMovesWindow()
	{
		if (_outMovesWindow != null)
		{
			UnityEngine.Object.Destroy(_outMovesWindow);
			_outMovesWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the out-of-moves window only when neither it nor the stage failed window is open.
	/// Together with StageFailed's check, at most one of the two is open at a time.
	/// </summary>
	public void ShowOutMovesWindow()
	{
		if (!(_outMovesWindow != null) && !(_stageFailedWindow != null))
		{
			Hide();
			_outMovesWindow = (UnityEngine.Object.Instantiate(OutMovesWindowPrefab) as GameObject);
			_outMovesWindow.transform.parent = base.transform;
			_outMovesWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_outMovesWindow.transform.localPosition = new Vector3(0f, 1136f, -18f);
			iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnOutMovesWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnOutMovesWindowInComplete1()
	{
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0f, 0f, -18f), "time", tweenTime, "islocal", true, "onComplete", "OnOutMovesWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnOutMovesWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the touch-to-use window, followed by CloseDialog.
	/// </summary>
	public void CloseTouchToUseWindow()
	{
		if (_touchToUseWindow != null)
		{
			UnityEngine.Object.Destroy(_touchToUseWindow);
			_touchToUseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the touch-to-use window at z -14 unless it is already open.
	/// </summary>
	public void ShowTouchToUseWindow()
	{
		if (!(_touchToUseWindow != null))
		{
			Hide();
			_touchToUseWindow = (UnityEngine.Object.Instantiate(touchToUseWindowPrefab) as GameObject);
			_touchToUseWindow.transform.parent = base.transform;
			_touchToUseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_touchToUseWindow.transform.localPosition = new Vector3(0f, 1136f, -14f);
			iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -14f), "time", tweenTime, "islocal", true, "onComplete", "OnTouchToUseWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnTouchToUseWindowInComplete1()
	{
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0f, 0f, -14f), "time", tweenTime, "islocal", true, "onComplete", "OnTouchToUseWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnTouchToUseWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the boss stage selector, followed by CloseDialog.
	/// </summary>
	public void CloseBossSelectorWindow()
	{
		if (_bossStageSelectorWindow != null)
		{
			UnityEngine.Object.Destroy(_bossStageSelectorWindow);
			_bossStageSelectorWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the boss stage selector at z -15 unless it is already open.
	/// </summary>
	public void ShowBossSelectorWindow()
	{
		if (!(_bossStageSelectorWindow != null))
		{
			Hide();
			_bossStageSelectorWindow = (UnityEngine.Object.Instantiate(bossStageSelectorWindowPrefab) as GameObject);
			_bossStageSelectorWindow.transform.parent = base.transform;
			_bossStageSelectorWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_bossStageSelectorWindow.transform.localPosition = new Vector3(0f, 1136f, -15f);
			iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -15f), "time", tweenTime, "islocal", true, "onComplete", "OnBossSelectorWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnBossSelectorWindowInComplete1()
	{
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0f, 0f, -15f), "time", tweenTime, "islocal", true, "onComplete", "OnBossSelectorWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnBossSelectorWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the boost unlock window, followed by CloseDialog.
	/// </summary>
	public void CloseBoostUnlockWindow()
	{
		if (_boostUnlockMessageWindow != null)
		{
			UnityEngine.Object.Destroy(_boostUnlockMessageWindow);
			_boostUnlockMessageWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the unlock message with the icon named "props" plus the index; for example, bIndex 3
	/// uses sprite "props3".
	/// </summary>
	public void ShowBoostUnlockWindow(int bIndex, string message)
	{
		if (!(_boostUnlockMessageWindow != null))
		{
			Hide();
			_boostUnlockMessageWindow = (UnityEngine.Object.Instantiate(boostUnlockMessagePrefab) as GameObject);
			_boostUnlockMessageWindow.transform.parent = base.transform;
			_boostUnlockMessageWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_boostUnlockMessageWindow.transform.localPosition = new Vector3(0f, 1136f, -28f);
			UILabel uILabel = _boostUnlockMessageWindow.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
			uILabel.text = message;
			UISprite uISprite = _boostUnlockMessageWindow.transform.FindChild("propIcon").GetComponent(typeof(UISprite)) as UISprite;
			uISprite.spriteName = "props" + bIndex;
			iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -28f), "time", tweenTime, "islocal", true, "onComplete", "OnBoostUnlockWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnBoostUnlockWindowInComplete1()
	{
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0f, 0f, -28f), "time", tweenTime, "islocal", true, "onComplete", "OnBoostUnlockWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnBoostUnlockWindowInComplete2()
	{
	}

	/// <summary>
	/// True while the boost training window exists.
	/// </summary>
	public bool IsBoostTrainingWindowShow()
	{
		return _boostTrainingWindow != null;
	}

	/// <summary>
	/// Immediate close of the boost training window, followed by CloseDialog.
	/// </summary>
	public void CloseBoostTrainingWindow()
	{
		if (_boostTrainingWindow != null)
		{
			UnityEngine.Object.Destroy(_boostTrainingWindow);
			_boostTrainingWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Places a boost tip at (fx, fy) right away, with no tween, unless one is already open. fy is
	/// first corrected by MyUIRoot's GetMagicHeight value and, when an ad will be shown, by a
	/// further +42.
	/// </summary>
	public void ShowBoostTrainingWindow(string message, int fx, int fy)
	{
		if (!(_boostTrainingWindow != null))
		{
			Hide();
			if (AdBannerManager.WillDisplayAD())
			{
				// For example, fy 100 with a magic height of 30 becomes 112 when an ad will be
				// shown, or 70 when not.
				fy = fy + 42 - MyUIRoot.GetInstance().GetMagicHeight();
			}
			else
			{
				fy -= MyUIRoot.GetInstance().GetMagicHeight();
			}
			_boostTrainingWindow = (UnityEngine.Object.Instantiate(boostTrainingPrefab) as GameObject);
			_boostTrainingWindow.transform.parent = base.transform;
			_boostTrainingWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_boostTrainingWindow.transform.localPosition = new Vector3(0f, 1136f, -21f);
			GameObject cObjs = _boostTrainingWindow.transform.FindChild("cObjs").gameObject;
			UILabel uILabel = cObjs.transform.FindChild("message").GetComponent(typeof(UILabel)) as UILabel;
			uILabel.text = message;
			_boostTrainingWindow.transform.localPosition = new Vector3(fx, fy, -21f);
			// Content wider than the right edge is flipped to the left of the anchor. fx 60 gives
			// 340 > 320, so the content moves left 280; fx 40 gives exactly 320 and stays at 0.
			if (fx + 280 > 320)
			{
				cObjs.transform.localPosition = new Vector3(-280f, 0f, 0f);
			}
			else
			{
				cObjs.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
		}
	}

	/// <summary>
	/// Immediate close of the first-purchase window, followed by CloseDialog.
	/// </summary>
	public void CloseFirstPurchaseWindow()
	{
		if (_firstPurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_firstPurchaseWindow);
			_firstPurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the first-purchase offer at z -16 unless it is already open.
	/// </summary>
	public void ShowFirstPurchaseWindow()
	{
		if (!(_firstPurchaseWindow != null))
		{
			Hide();
			_firstPurchaseWindow = (UnityEngine.Object.Instantiate(firstPurchaseWindowPrefab) as GameObject);
			_firstPurchaseWindow.transform.parent = base.transform;
			_firstPurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_firstPurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnFirstPurchaseWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnFirstPurchaseWindowInComplete1()
	{
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnFirstPurchaseWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnFirstPurchaseWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the buy-booster window, followed by CloseDialog.
	/// </summary>
	public void CloseBuyBoosterWindow()
	{
		if (_buyBoosterWindow != null)
		{
			UnityEngine.Object.Destroy(_buyBoosterWindow);
			_buyBoosterWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Passes the booster index to the window's JMBuyBoosterWindow component before the slide
	/// starts, so the window shows the right booster on arrival.
	/// </summary>
	public void ShowBuyBoosterWindow(int bIndex)
	{
		if (!(_buyBoosterWindow != null))
		{
			Hide();
			_buyBoosterWindow = (UnityEngine.Object.Instantiate(buyBoosterWindowPrefab) as GameObject);
			_buyBoosterWindow.transform.parent = base.transform;
			_buyBoosterWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_buyBoosterWindow.transform.localPosition = new Vector3(0f, 1136f, -34f);
			JMBuyBoosterWindow jMBuyBoosterWindow = _buyBoosterWindow.GetComponent(typeof(JMBuyBoosterWindow)) as JMBuyBoosterWindow;
			jMBuyBoosterWindow.SetBoosterIndex(bIndex);
			iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -34f), "time", tweenTime, "islocal", true, "onComplete", "OnBuyBoosterWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnBuyBoosterWindowInComplete1()
	{
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0f, 0f, -34f), "time", tweenTime, "islocal", true, "onComplete", "OnBuyBoosterWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnBuyBoosterWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the holiday purchase window, followed by CloseDialog.
	/// </summary>
	public void CloseChristmasPurchaseWindow()
	{
		if (_christmasPurchaseWindow != null)
		{
			UnityEngine.Object.Destroy(_christmasPurchaseWindow);
			_christmasPurchaseWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the holiday purchase window at z -16 unless it is already open.
	/// </summary>
	public void ShowChristmasPurchaseWindow()
	{
		if (!(_christmasPurchaseWindow != null))
		{
			Hide();
			_christmasPurchaseWindow = (UnityEngine.Object.Instantiate(christmasPurchaseWindowPrefab) as GameObject);
			_christmasPurchaseWindow.transform.parent = base.transform;
			_christmasPurchaseWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_christmasPurchaseWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnChristmasPurchaseWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnChristmasPurchaseWindowInComplete1()
	{
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0f, 0f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnChristmasPurchaseWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnChristmasPurchaseWindowInComplete2()
	{
	}

	/// <summary>
	/// Immediate close of the social message window, followed by CloseDialog.
	/// </summary>
	public void CloseFacebookMessageWindow()
	{
		if (_fMessageWindow != null)
		{
			UnityEngine.Object.Destroy(_fMessageWindow);
			_fMessageWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Slides in the social message window at z -16 unless it is already open.
	/// </summary>
	public void ShowFacebookMessageWindow()
	{
		if (!(_fMessageWindow != null))
		{
			Hide();
			_fMessageWindow = (UnityEngine.Object.Instantiate(fMessageWindowPrefab) as GameObject);
			_fMessageWindow.transform.parent = base.transform;
			_fMessageWindow.transform.localScale = new Vector3(1f, 1f, 1f);
			_fMessageWindow.transform.localPosition = new Vector3(0f, 1136f, -16f);
			iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0f, 0f - boundValue, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnFacebookMessageWindowInComplete1", "onCompleteTarget", base.gameObject));
		}
	}

	private void OnFacebookMessageWindowInComplete1()
	{
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0f, 0f, -16f), "time", tweenTime, "islocal", true, "onComplete", "OnFacebookMessageWindowInComplete2", "onCompleteTarget", base.gameObject));
	}

	private void OnFacebookMessageWindowInComplete2()
	{
	}

	/// <summary>
	/// Destroys only the plain warning or message window. Every Show method calls this first, so a
	/// message never stays behind a newer window; other windows are left alone.
	/// </summary>
	public void Hide()
	{
		if (_window != null)
		{
			UnityEngine.Object.Destroy(_window);
			_window = null;
		}
	}

	/// <summary>
	/// Code of the last window that set _type. It is not reset when windows close, so it can
	/// describe a window that is already gone.
	/// </summary>
	public int Type
	{
		get
		{
			return _type;
		}
	}

	/// <summary>
	/// True while a dialog is held in _dialog, including during its 0.4 s exit, until
	/// OnOutComplete2 destroys it.
	/// </summary>
	public bool DialogOn
	{
		get
		{
			return _dialog != null;
		}
	}

	/// <summary>
	/// True while a warning or message window from ShowWarning or ShowMessage exists.
	/// </summary>
	public bool IsMessageWindowOn()
	{
		if (_window != null)
		{
			return true;
		}
		return false;
	}
}
