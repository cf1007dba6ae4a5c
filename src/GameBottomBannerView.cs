/*
 * Drives the in-game bar for five boosters by keeping per-booster stock, one-time hint flags and
 * selection states, and saving stock and flags to PlayerPrefs. UpdateAllBoosterStatus mirrors that
 * state onto the boosterScripts widgets, and the click, use, add, reset and show paths call it.
 * Start registers the static instance, loads flags and stock, then refreshes the widgets. Clicks
 * arrive through NotifyBoosterClicked, which checks the player's stage, offers a purchase when
 * stock is zero, and otherwise toggles a selection or triggers the booster. The bar slides between
 * two local Y positions with iTween.
 */
using UnityEngine;

public class GameBottomBannerView : MonoBehaviour
{
	/// <summary>
	/// Local Y targets for the slide tweens; ShowWindow also subtracts a height taken from MyUIRoot
	/// from the shown position.
	/// </summary>
	private const int HIDE_POS_Y = -1250;
	private const int SHOW_POS_Y = -985;
	/// <summary>
	/// PlayerPrefs keys are formed by appending the booster index, so booster 3 uses this prefix
	/// followed by "3"; the hint prefix below works the same way.
	/// </summary>
	public const string BOOST_RECORD_NAME_PREFIX = "BoostRecordNamePrefix";
	public const int BOOST_PRICE_1 = 15;
	public const int BOOST_PRICE_2 = 24;
	public const int BOOST_PRICE_3 = 32;
	public const int BOOST_PRICE_4 = 28;
	public const int BOOST_PRICE_5 = 40;
	public const string BOOST_HINT_RECORD_PREFIX = "BoostHintRecordNamePrefix";
	/// <summary>
	/// A booster counts as unlocked once the user's stage is at or above its level, checked by
	/// IsBoostUnlock.
	/// </summary>
	public const int BOOST_1_UNLOCK_LEVEL = 4;
	public const int BOOST_2_UNLOCK_LEVEL = 7;
	public const int BOOST_3_UNLOCK_LEVEL = 16;
	public const int BOOST_4_UNLOCK_LEVEL = 33;
	public const int BOOST_5_UNLOCK_LEVEL = 500;
	
	/// <summary>
	/// Instantiated by AddBoostByNumber, which reads a BoosterBulletScript from it; without that
	/// component the cast yields null and the next property set throws.
	/// </summary>
	public GameObject boosterBulletPrefab;
	private static GameBottomBannerView _instance;
	/// <summary>
	/// Slots 0 to 4 hold boosters 1 to 5; UpdateAllBoosterStatus reads all five slots, so the array
	/// needs at least five entries.
	/// </summary>
	public KingBoosterItemScript[] boosterScripts;
	/// <summary>
	/// Hint flags hold 1 once the hint was shown and 0 otherwise, the same ints written to
	/// PlayerPrefs.
	/// </summary>
	private int _boost1Hinted = 0;
	private int _boost2Hinted = 0;
	private int _boost3Hinted = 0;
	private int _boost4Hinted = 0;
	private int _boost5Hinted = 0;	
	/// <summary>
	/// Current stock; UseBoost clamps each count at zero, while AddBoostByNumberEx adds without any
	/// cap.
	/// </summary>
	private int _boost1Num = 0;
	private int _boost2Num = 0;
	private int _boost3Num = 0;
	private int _boost4Num = 0;
	private int _boost5Num = 0;	
	/// <summary>
	/// Only boosters 1 to 3 are toggled by clicks, and NotifyBoosterClicked keeps at most one of
	/// those three true.
	/// </summary>
	private bool _boost1Pressed = false;
	private bool _boost2Pressed = false;
	private bool _boost3Pressed = false;
	private bool _boost4Pressed = false;
	private bool _boost5Pressed = false;
	
	public float tweenTime = 1f;
	
	/// <summary>
	/// Reads the stage on every call, so the answer follows UserManager directly; for example stage
	/// 7 unlocks boosters 1 and 2 but not 3. Any index outside 1 to 5 is reported locked.
	/// </summary>
	public bool IsBoostUnlock(int bIndex)
	{
		int curStage = UserManager.GetInstance().Stage;
		if (bIndex == 1) {
			if (curStage >= BOOST_1_UNLOCK_LEVEL) {
				return true;
			}
		} else if (bIndex == 2) {
			if (curStage >= BOOST_2_UNLOCK_LEVEL) {
				return true;
			}
		} else if (bIndex == 3) {
			if (curStage >= BOOST_3_UNLOCK_LEVEL) {
				return true;
			}
		} else if (bIndex == 4) {
			if (curStage >= BOOST_4_UNLOCK_LEVEL) {
				return true;
			}
		} else if (bIndex == 5) {
			if (curStage >= BOOST_5_UNLOCK_LEVEL) {
				return true;
			}
		}		
		return false;
	}
	
	/// <summary>
	/// An index outside 1 to 5 counts as already hinted, so callers that test for a missing hint
	/// skip it.
	/// </summary>
	public bool IsBoostHintted(int bIndex)
	{
		if (bIndex == 1) {
			return _boost1Hinted == 1;
		} else if (bIndex == 2) {
			return _boost2Hinted == 1;
		} else if (bIndex == 3) {
			return _boost3Hinted == 1;
		} else if (bIndex == 4) {
			return _boost4Hinted == 1;
		} else if (bIndex == 5) {
			return _boost5Hinted == 1;
		}
		return true;
	}
	
	/// <summary>
	/// Clears all five hint flags and sets stock to 4, 4, 1, 4, 3, writing both to PlayerPrefs and
	/// saving once. GetBoostsRecord instead falls back to 4, 4, 3, 3, 3 for keys never written.
	/// Widgets are not refreshed here, so UpdateAllBoosterStatus must run afterwards to show the
	/// new numbers.
	/// </summary>
	public void ResetBoostData()
	{		
		_boost1Hinted = 0;
		_boost2Hinted = 0;
		_boost3Hinted = 0;
		_boost4Hinted = 0;
		_boost5Hinted = 0;
		UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "1", _boost1Hinted);
		UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "2", _boost2Hinted);
		UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "3", _boost3Hinted);
		UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "4", _boost4Hinted);
		UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "5", _boost5Hinted);
		
		_boost1Num = 4;
		_boost2Num = 4;
		_boost3Num = 1;
		_boost4Num = 4;
		_boost5Num = 3;
		UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
		UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
		UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
		UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
		UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);		
		UnityEngine.PlayerPrefs.Save ();
	}	
	
	/// <summary>
	/// Marks one hint as shown and saves at once, so it stays shown across restarts; other indexes
	/// change nothing.
	/// </summary>
	public void SetBoostHintted(int bIndex)
	{
		if (bIndex == 1) {
			_boost1Hinted = 1;
			UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "1", _boost1Hinted);
			UnityEngine.PlayerPrefs.Save ();
		} else if (bIndex == 2) {
			_boost2Hinted = 1;
			UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "2", _boost2Hinted);
			UnityEngine.PlayerPrefs.Save ();
		} else if (bIndex == 3) {
			_boost3Hinted = 1;
			UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "3", _boost3Hinted);
			UnityEngine.PlayerPrefs.Save ();
		} else if (bIndex == 4) {
			_boost4Hinted = 1;
			UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "4", _boost4Hinted);
			UnityEngine.PlayerPrefs.Save ();
		} else if (bIndex == 5) {
			_boost5Hinted = 1;
			UnityEngine.PlayerPrefs.SetInt (BOOST_HINT_RECORD_PREFIX + "5", _boost5Hinted);
			UnityEngine.PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// Loads the hint flags, treating a missing key as not yet hinted.
	/// </summary>
	public void ReadBoostHintFlag()
	{		
		_boost1Hinted = UnityEngine.PlayerPrefs.GetInt (BOOST_HINT_RECORD_PREFIX + "1", 0);
		_boost2Hinted = UnityEngine.PlayerPrefs.GetInt (BOOST_HINT_RECORD_PREFIX + "2", 0);
		_boost3Hinted = UnityEngine.PlayerPrefs.GetInt (BOOST_HINT_RECORD_PREFIX + "3", 0);
		_boost4Hinted = UnityEngine.PlayerPrefs.GetInt (BOOST_HINT_RECORD_PREFIX + "4", 0);
		_boost5Hinted = UnityEngine.PlayerPrefs.GetInt (BOOST_HINT_RECORD_PREFIX + "5", 0);
	}
	
	public int Boost1Num {
		get {
			return _boost1Num;
		}
	}
	
	public int Boost2Num {
		get {
			return _boost2Num;
		}
	}
	
	public int Boost3Num {
		get {
			return _boost3Num;
		}
	}
	
	public int Boost4Num {
		get {
			return _boost4Num;
		}
	}
	
	public int Boost5Num {
		get {
			return _boost5Num;
		}
	}
	
	/// <summary>
	/// Shows the unlock window only when the level equals an unlock level of boosters 1 to 4 and
	/// that booster's flag is still 0, returning true if a window was shown. The flag is not set
	/// here; CheckBoostHint sets it.
	/// </summary>
	public bool DisplayBoostUnlockMessage(int level)
	{
		if (level == BOOST_1_UNLOCK_LEVEL) {
			if (!IsBoostHintted(1)) {
				MessageWindow.GetInstance ().ShowBoostUnlockWindow (1, "Unlock new booster: Fishing Nets. Help you collect one fish.");				
				return true;
			}
		} else if (level == BOOST_2_UNLOCK_LEVEL) {
			if (!IsBoostHintted(2)) {
				MessageWindow.GetInstance ().ShowBoostUnlockWindow (2, "Unlock new booster: Fishing Hooks. Help you collect a row of fishes.");				
				return true;
			}
		} else if (level == BOOST_3_UNLOCK_LEVEL) {
			if (!IsBoostHintted(3)) {
				MessageWindow.GetInstance ().ShowBoostUnlockWindow (3, "Unlock new booster: Fishing Marine. Help you collect all fishes with the same color.");				
				return true;
			}
		} else if (level == BOOST_4_UNLOCK_LEVEL) {
			if (!IsBoostHintted(4)) {
				MessageWindow.GetInstance ().ShowBoostUnlockWindow (4, "Unlock new booster: Magic Potion. Increase the output of target fishes.");				
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Loads stock using per-booster fallbacks for missing keys; the widgets are not refreshed
	/// here.
	/// </summary>
	public void GetBoostsRecord()
	{		
		_boost1Num = UnityEngine.PlayerPrefs.GetInt (BOOST_RECORD_NAME_PREFIX + "1", 4);
		_boost2Num = UnityEngine.PlayerPrefs.GetInt (BOOST_RECORD_NAME_PREFIX + "2", 4);
		_boost3Num = UnityEngine.PlayerPrefs.GetInt (BOOST_RECORD_NAME_PREFIX + "3", 3);
		_boost4Num = UnityEngine.PlayerPrefs.GetInt (BOOST_RECORD_NAME_PREFIX + "4", 3);
		_boost5Num = UnityEngine.PlayerPrefs.GetInt (BOOST_RECORD_NAME_PREFIX + "5", 3);					
	}
	
	/// <summary>
	/// Spawns one bullet per count at startObj, parents it under this bar and aims it at the widget
	/// for boostIndex, which must be 1 to 5 to index boosterScripts. DelayFrame takes the loop
	/// index, so a count of 3 gives delays 0, 1 and 2. Stock is not changed in this method.
	/// </summary>
	public void AddBoostByNumber(int boostIndex, int boostCount, GameObject startObj)
	{				
		GameObject boost;
		for (int i = 0; i < boostCount; i++) {							
			boost = GameObject.Instantiate (boosterBulletPrefab) as GameObject;			
			boost.transform.parent = transform;
			boost.transform.position = startObj.transform.position;
			BoosterBulletScript boostScript = boost.GetComponent (typeof(BoosterBulletScript)) as BoosterBulletScript;
			boostScript.BoosterIndex = boostIndex;
			boostScript.DelayFrame = i;
			boostScript.SetStartEndTarget (startObj, boosterScripts[boostIndex - 1].gameObject);
		}		
	}
	
	/// <summary>
	/// Adds to stored stock and saves; an index outside 1 to 5 changes no count but still saves and
	/// refreshes the widgets. A negative count is applied as is.
	/// </summary>
	public void AddBoostByNumberEx(int boostIndex, int boostCount)
	{
		switch (boostIndex) {
		case 1:
			_boost1Num += boostCount;
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
			break;
		case 2:
			_boost2Num += boostCount;
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
			break;
		case 3:
			_boost3Num += boostCount;
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
			break;
		case 4:
			_boost4Num += boostCount;
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
			break;
		case 5:
			_boost5Num += boostCount;
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);
			break;
		}
		UnityEngine.PlayerPrefs.Save ();
		UpdateAllBoosterStatus ();
	}
	
	/// <summary>
	/// Spends one unit, clamping at zero so stock 0 stays 0, persists the count and reports the use
	/// through Umeng.GA.Use with per-booster arguments. It then saves and refreshes the widgets.
	/// </summary>
	public void UseBoost(int boostIndex)
	{
		switch (boostIndex) {
		case 1:
			_boost1Num--;
			if(_boost1Num < 0)
			{
				_boost1Num = 0;
			}
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
			Umeng.GA.Use("boostMove", 1, 5d);
			break;
		case 2:
			_boost2Num--;
			if(_boost2Num < 0)
			{
				_boost2Num = 0;
			}
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
			Umeng.GA.Use("boostDSingle", 2, 8d);
			break;
		case 3:
			_boost3Num--;
			if(_boost3Num < 0)
			{
				_boost3Num = 0;
			}
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
			Umeng.GA.Use("boostDRow", 3, 10d);
			break;
		case 4:
			_boost4Num--;
			if(_boost4Num < 0)
			{
				_boost4Num = 0;
			}
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
			Umeng.GA.Use("boostDType", 4, 9d);
			break;
			
		case 5:
			_boost5Num--;
			if(_boost5Num < 0)
			{
				_boost5Num = 0;
			}
			UnityEngine.PlayerPrefs.SetInt (BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);
			Umeng.GA.Use("boostOutput", 5, 13d);
			break;
			
		}
		UnityEngine.PlayerPrefs.Save ();
		UpdateAllBoosterStatus ();
	}
	
	public bool Boost1Pressed {
		get {
			return _boost1Pressed;
		}
	}
	
	public bool Boost2Pressed {
		get {
			return _boost2Pressed;
		}
	}
	
	public bool Boost3Pressed {
		get {
			return _boost3Pressed;
		}
	}
	
	public bool Boost4Pressed {
		get {
			return _boost4Pressed;
		}
	}
	
	public bool Boost5Pressed {
		get {
			return _boost5Pressed;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// The instance is set here, so GetInstance returns null until this runs; flags and stock
		// are loaded before the refresh so widgets show saved values.
		_instance = this;
		_boost1Pressed = false;
		_boost2Pressed = false;
		_boost3Pressed = false;
		_boost4Pressed = false;
		_boost5Pressed = false;
		
		ReadBoostHintFlag ();
		GetBoostsRecord ();
		UpdateAllBoosterStatus ();
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	/// <summary>
	/// Clears every selection and refreshes the widgets; stock and hint flags stay as they are.
	/// </summary>
	public void ResetAllBoosters ()
	{
		_boost1Pressed = false;
		_boost2Pressed = false;
		_boost3Pressed = false;
		_boost4Pressed = false;
		_boost5Pressed = false;
		UpdateAllBoosterStatus ();
	}
	
	/// <summary>
	/// Locked boosters show a warning naming the unlock level and return early. Unlocked ones first
	/// close an open training window, which boosters 1 to 3 replace with a banner. With zero stock
	/// a click sound plays and the purchase window opens. Otherwise boosters 1 to 3 toggle
	/// selection: selecting one clears the other two and shows the background particle and touch
	/// prompt, and clicking again hides the particle.
	/// </summary>
	public void NotifyBoosterClicked (int bIndex)
	{
		switch (bIndex) {
		case 1:
			if (IsBoostUnlock(1))
			{
				if(MessageWindow.GetInstance().IsBoostTrainingWindowShow())
				{
					MessageWindow.GetInstance().CloseBoostTrainingWindow();
					MessageWindow.GetInstance().ShowTrainingBannerEx("Tap a fish to collect.", true, 1, 1);
				}
				// The stock check follows the training-window step, so a first click with zero
				// stock still closes that window.
				if(Boost1Num <= 0)
				{
					MusicManager.GetInstance ().PlayButtonClickSound ();
					MessageWindow.GetInstance().ShowBoostPurchaseWindow(1);
					return;
				}
				_boost1Pressed = !_boost1Pressed;
				if (_boost1Pressed) {
					_boost2Pressed = false;
					_boost3Pressed = false;	
					GameEngine.GetInstance().ShowGameBackgroundParticle();
					MessageWindow.GetInstance().ShowTouchToUseWindow();										
				} else {					
					GameEngine.GetInstance().HideGameBackgroundParticle();
				}
			}
			else
			{
				MessageWindow.GetInstance().ShowWarning("New boost will unlock at level " + BOOST_1_UNLOCK_LEVEL);
				return;
			}
			break;
		case 2:
			if(IsBoostUnlock(2))
			{
				if(MessageWindow.GetInstance().IsBoostTrainingWindowShow())
				{
					MessageWindow.GetInstance().CloseBoostTrainingWindow();
					MessageWindow.GetInstance().ShowTrainingBannerEx("Tap a row to collect.", true, 1, 1);
				}
				if(Boost2Num <= 0)
				{
					MusicManager.GetInstance ().PlayButtonClickSound ();
					MessageWindow.GetInstance().ShowBoostPurchaseWindow(2);
					return;
				}
				_boost2Pressed = !_boost2Pressed;			
				if (_boost2Pressed) {			
					_boost1Pressed = false;
					_boost3Pressed = false;	
					GameEngine.GetInstance().ShowGameBackgroundParticle();
					MessageWindow.GetInstance().ShowTouchToUseWindow();
				} else {					
					GameEngine.GetInstance().HideGameBackgroundParticle();
				}
			}
			else
			{
				MessageWindow.GetInstance().ShowWarning("New boost will unlock at level " + BOOST_2_UNLOCK_LEVEL);
				return;
			}
			break;
		case 3:
			if(IsBoostUnlock(3))
			{
				if(MessageWindow.GetInstance().IsBoostTrainingWindowShow())
				{
					MessageWindow.GetInstance().CloseBoostTrainingWindow();
					MessageWindow.GetInstance().ShowTrainingBannerEx("Tap a fish to collect.", true, 1, 1);
				}
				if(Boost3Num <= 0)
				{
					MusicManager.GetInstance ().PlayButtonClickSound ();
					MessageWindow.GetInstance().ShowBoostPurchaseWindow(3);
					return;
				}
				_boost3Pressed = !_boost3Pressed;			
				if (_boost3Pressed) {			
					_boost1Pressed = false;
					_boost2Pressed = false;
					GameEngine.GetInstance().ShowGameBackgroundParticle();						
					MessageWindow.GetInstance().ShowTouchToUseWindow();
				} else {					
					GameEngine.GetInstance().HideGameBackgroundParticle();
				}
			}
			else
			{
				MessageWindow.GetInstance().ShowWarning("New boost will unlock at level " + BOOST_3_UNLOCK_LEVEL);
				return;
			}
			break;	
		case 4:
			if(IsBoostUnlock(4))
			{
				if(MessageWindow.GetInstance().IsBoostTrainingWindowShow())
				{
					MessageWindow.GetInstance().CloseBoostTrainingWindow();					
				}
				if(Boost4Num <= 0)
				{
					MusicManager.GetInstance ().PlayButtonClickSound ();
					MessageWindow.GetInstance().ShowBoostPurchaseWindow(4);
					return;
				}
				// Booster 4 fires immediately instead of toggling a selection, and no unit is
				// spent in this method.
				GameEngine.GetInstance().InvokeMagicBoosterAt(4, 0, 0, 0);			
			}
			else
			{
				MessageWindow.GetInstance().ShowWarning("New boost will unlock at level " + BOOST_4_UNLOCK_LEVEL);
				return;
			}
			break;	
		case 5:
			if(IsBoostUnlock(5))
			{
				if(Boost5Num <= 0)
				{
					MusicManager.GetInstance ().PlayButtonClickSound ();
					MessageWindow.GetInstance().ShowBoostPurchaseWindow(5);
					return;
				}
				// Booster 5 is triggered and then spent in one step, with no selection state.
				GameEngine.GetInstance().InvokeMagicBoosterAt(5, 0, 0, 0);			
				UseBoost(5);
			}
			else
			{
				MessageWindow.GetInstance().ShowWarning("New boost will unlock at level " + BOOST_5_UNLOCK_LEVEL);
				return;
			}
			break;	
		}
		// Reached only after a toggle or trigger; each early return above skips this refresh.
		UpdateAllBoosterStatus ();
	}
	
	/// <summary>
	/// Shows a training window only on the exact stage that unlocks a booster, and only once, since
	/// the flag is saved right after. On the booster 5 stage a warning is shown instead. The x
	/// offsets grow by 125 from one booster slot to the next.
	/// </summary>
	public void CheckBoostHint()
	{		
		if (UserManager.GetInstance ().Stage == BOOST_1_UNLOCK_LEVEL) {
			if(!IsBoostHintted(1))
			{
				MessageWindow.GetInstance().ShowBoostTrainingWindow("Click new booster: Fishing Nets to use it.", -210, -395);
				SetBoostHintted(1);
			}
		} else if (UserManager.GetInstance ().Stage == BOOST_2_UNLOCK_LEVEL) {
			if(!IsBoostHintted(2))
			{
				MessageWindow.GetInstance().ShowBoostTrainingWindow("Click new booster: Fishing Hooks to use it.", -85, -395);
				SetBoostHintted(2);
			}
		} else if (UserManager.GetInstance ().Stage == BOOST_3_UNLOCK_LEVEL) {
			if(!IsBoostHintted(3))
			{
				MessageWindow.GetInstance().ShowBoostTrainingWindow("Click new booster: Fishing Marine to use it.", 40, -395);
				SetBoostHintted(3);
			}
		} else if (UserManager.GetInstance ().Stage == BOOST_4_UNLOCK_LEVEL) {
			if(!IsBoostHintted(4))
			{
				MessageWindow.GetInstance().ShowBoostTrainingWindow("Click new booster: Magic Potion to use it.", 165, -395);
				SetBoostHintted(4);
			}
		} else if (UserManager.GetInstance ().Stage == BOOST_5_UNLOCK_LEVEL) {
			if(!IsBoostHintted(5))
			{
				MessageWindow.GetInstance().ShowWarning("Congratulations, you have unlock a new boost! Use it to increase output of all fishes by one.");
				SetBoostHintted(5);
			}
		}
	}
	
	/// <summary>
	/// Sets selection for slots 0 to 3, numbers for all five, and lock state for all five; slot 4
	/// is never given a selected state here.
	/// </summary>
	public void UpdateAllBoosterStatus ()
	{		
		if (_boost1Pressed) {
			boosterScripts [0].SetSelected (true);
		} else {
			boosterScripts [0].SetSelected (false);
		}

		if (_boost2Pressed) {
			boosterScripts [1].SetSelected (true);
		} else {
			boosterScripts [1].SetSelected (false);
		}

		if (_boost3Pressed) {
			boosterScripts [2].SetSelected (true);
		} else {
			boosterScripts [2].SetSelected (false);
		}

		if (_boost4Pressed) {
			boosterScripts [3].SetSelected (true);
		} else {
			boosterScripts [3].SetSelected (false);
		}
		
		boosterScripts [0].SetNumber (_boost1Num);
		boosterScripts [1].SetNumber (_boost2Num);
		boosterScripts [2].SetNumber (_boost3Num);
		boosterScripts [3].SetNumber (_boost4Num);
		boosterScripts [4].SetNumber (_boost5Num);
		
		boosterScripts [0].SetLock (!IsBoostUnlock(1));
		boosterScripts [1].SetLock (!IsBoostUnlock(2));
		boosterScripts [2].SetLock (!IsBoostUnlock(3));
		boosterScripts [3].SetLock (!IsBoostUnlock(4));
		boosterScripts [4].SetLock (!IsBoostUnlock(5));		
	}
	
	/// <summary>
	/// Returns the component registered in Start; nothing is created on demand.
	/// </summary>
	public static GameBottomBannerView GetInstance ()
	{
		return _instance;
	}
	
	/// <summary>
	/// Tweens only local Y to the hidden position, keeping the current x and z, over tweenTime
	/// seconds; the completion callback does nothing.
	/// </summary>
	public void HideWindow ()
	{
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (transform.localPosition.x, HIDE_POS_Y, transform.localPosition.z), "time", this.tweenTime, "islocal", true, "onComplete", "OnWindowHideComplete", "onCompleteTarget", this.gameObject));
	}
	
	void OnWindowHideComplete ()
	{
	}
	
	public void ShowWindow ()
	{
		UpdateAllBoosterStatus ();
		// The widgets are refreshed before sliding in. The target is lowered by GetMagicHeight, so
		// a height of 100 puts the bar at -1085.
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (transform.localPosition.x, SHOW_POS_Y - MyUIRoot.GetInstance().GetMagicHeight(), transform.localPosition.z), "time", this.tweenTime, "islocal", true, "onComplete", "OnWindowShowComplete", "onCompleteTarget", this.gameObject));
	}
	
	void OnWindowShowComplete ()
	{
	}
}
