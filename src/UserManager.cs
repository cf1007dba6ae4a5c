/*
 * Holds the player profile as a lazily created singleton. The constructor loads a fixed 29-byte
 * record through DataManager. If the stored length differs, it uses defaults and saves them at
 * once. Most setters then write the whole record back immediately through Flush. The ad-disabled
 * flag is kept separately in PlayerPrefs.
 */
using UnityEngine;
using System.Text;
using System;

public class UserManager {

	private const string RECORD_NAME = "UserRecord" ;
	private const int RECORD_LEN = 29 ;
	private const int NAME_LEN = 10 ;
	private const string AD_DISABLE_RECORD = "AdDisableRecord" ;

	/// <summary>
	/// These are public, mutable coin costs with their default values.
	/// </summary>
	public int CONTINUE_COST_CORNS = 500 ;
	public int CHUI_COST_CORNS = 300 ;
	public int HINT_COST_CORNS = 50 ;
	public int REFRESH_COST_CORNS = 50 ;
	public int TIMEPLUS_COST_CORNS = 100 ;

	private static UserManager _instance ;

	private int _highScore ;
	private string _name ;
	private int _stage ;
	private int _corns ;
	private int _diamonds ;
	private bool _plus2Min ;
	private bool _plus5Min ;
	private bool _notifiedForReview ;
	private string _lastPlayDate ;

	/// <summary>
	/// A stored value of 1 means disabled, and any other value reads as false. The setter saves
	/// PlayerPrefs immediately.
	/// </summary>
	public bool AdDisabled {
		get {
			int n = PlayerPrefs.GetInt(AD_DISABLE_RECORD, 0) ;
			return n == 1 ;
		}
		set {
			PlayerPrefs.SetInt(AD_DISABLE_RECORD, value ? 1 : 0) ;
			PlayerPrefs.Save() ;
		}
	}

	// Singleton
	private UserManager() {
		Init() ;
	}

	public static UserManager GetInstance() {
		if(_instance == null) {
			_instance = new UserManager() ;
		}
		return _instance ;
	}

	private void InitDefault() {
		_highScore = 0 ;
		_name = "HIGH SCORE" ;
		_stage = 1 ;
		_corns = 200 ;
		_diamonds = 30 ;
		_plus2Min = false ;
		_plus5Min = false ;
		_notifiedForReview = false ;
	}

	private void Init() {
		ParseRecord(DataManager.loadRecord(RECORD_NAME)) ;
	}
	
	private void ParseRecord(byte[] data) {
		// The length check alone also rejects an empty record.
		if(data.Length == 0 || data.Length != RECORD_LEN) {
			Debug.Log("User data parse record failed.") ;
			InitDefault() ;
			Flush() ;
			return;
		} else {
			Debug.Log("User data parse record succeed.") ;
		}
		// The record layout is: bytes 0-9 hold the name, padded with NUL, 10-13 the high score,
		// 14-17 the stage, 18-21 corns, 22-25 diamonds, and 26, 27 and 28 the three flags. TrimEnd
		// strips the padding.
		_name = Encoding.Default.GetString(data, 0, NAME_LEN).TrimEnd('\0') ;
		_highScore = BitConverter.ToInt32(data, NAME_LEN) ;
		_stage = BitConverter.ToInt32(data, 14) ;
		_corns = BitConverter.ToInt32(data, 18) ;
		_diamonds = BitConverter.ToInt32(data, 22) ;
		_plus2Min = BitConverter.ToBoolean(data, 26) ;
		_plus5Min = BitConverter.ToBoolean(data, 27) ;
		_notifiedForReview = BitConverter.ToBoolean(data, 28) ;
	}

	public void Flush() {
		byte[] data = new byte[RECORD_LEN] ;
		byte[] name = Encoding.Default.GetBytes(_name) ;
		BufferTool.CopyMemory(data, 0, name, 0, Math.Min(name.Length, NAME_LEN)) ;
		// BitConverter uses the machine's byte order both here and in ParseRecord, so the two stay
		// consistent.
		BufferTool.CopyMemory(data, NAME_LEN, BitConverter.GetBytes(_highScore), 0, 4) ;
		BufferTool.CopyMemory(data, 14, BitConverter.GetBytes(_stage), 0, 4) ;
		BufferTool.CopyMemory(data, 18, BitConverter.GetBytes(_corns), 0, 4) ;
		BufferTool.CopyMemory(data, 22, BitConverter.GetBytes(_diamonds), 0, 4) ;
		BufferTool.CopyMemory(data, 26, BitConverter.GetBytes(_plus2Min), 0, 1) ;
		BufferTool.CopyMemory(data, 27, BitConverter.GetBytes(_plus5Min), 0, 1) ;
		BufferTool.CopyMemory(data, 28, BitConverter.GetBytes(_notifiedForReview), 0, 1) ;
		DataManager.saveRecord(RECORD_NAME, data) ;
	}

	public void SetUserName(string name) {
		// An empty name falls back to the default. A 12-character name keeps only its first 10
		// characters.
		if(name.Equals(string.Empty)) {
			_name = "HIGH SCORE" ;
		} else if(name.Length > NAME_LEN) {
			_name = name.Substring(0, NAME_LEN) ;
		} else {
			_name = name ;
		}
		Flush() ;
	}

	public string GetUserName() {
		if(_name == null) {
			return "HIGH SCORE" ;
		}
		if(_name.Equals(string.Empty)) {
			return "HIGH SCORE" ;
		}
		if(_name.Length <= 0) {
			return "HIGH SCORE" ;
		}
		return _name ;
	}

	/// <summary>
	/// Zeroes both currencies and saves them, then resets purchase records and maximum lives in the
	/// other managers.
	/// </summary>
	public void ResetCoins() {
		_corns = 0;
		_diamonds = 0;
		Flush();
		
		GameEngine.GetInstance().ResetPurchaseRecords();
		LifeManager. GetInstance().SetMaxLivesTo(LifeManager.DEFAULT_MAX_LIVES);
	}

	public void SetNewHighScore(int newHighScore) {
		_highScore = newHighScore ;
		Flush() ;
	}
	
	public int GetHighScore() {
		return _highScore ;
	}

	public int Stage {
		get {
			return _stage ;
		}
		set {
			_stage = value ;
			Flush() ;
		}
	}

	public void AddCorns(int v) {
		_corns += v ;

		// The total is capped at 999999, so 999900 + 500 gives 999999.
		if(_corns > 999999) {
			_corns = 999999 ;
		}
		Flush() ;
	}

	public void UseCorns(int v) {
		_corns -= v ;
		// Spending more than is held floors the total at 0, so 30 - 50 gives 0.
		if(_corns < 0) {
			_corns = 0;
		}
		Flush() ;
	}

	public int Corns {
		get {
			return _corns ;
		}
		set {
			// The setter clamps to the range 0 to 999999 before saving.
			_corns = value ;
			if(_corns < 0) {
				_corns = 0 ;
			}
			if(_corns > 999999) {
				_corns = 999999 ;
			}
			Flush() ;
		}
	}

	public void AddDiamonds(int v) {
		_diamonds += v ;
		// Diamonds use a lower cap of 99999.
		if(_diamonds > 99999) {
			_diamonds = 99999;
		}
		Flush() ;		
	}

	public void UseDiamonds(int v) {
		_diamonds -= v ;
		if(_diamonds < 0) {
			_diamonds = 0 ;
		}
		Flush() ;
	}

	public int Diamonds {
		get {
			return _diamonds ;
		}
		set {
			_diamonds = value ;
			if(_diamonds < 0) {
				_diamonds = 0 ;
			}
			if(_diamonds > 99999) {
				_diamonds = 99999 ;
			}
			Flush() ;
		}
	}

	public bool Plus2Min {
		get {
			return _plus2Min ;
		}
		set {
			_plus2Min = value ;
			Flush() ;
		}
	}
	
	public bool Plus5Min {
		get {
			return _plus5Min ;
		}
		set {
			_plus5Min = value ;
			Flush() ;
		}
	}

	public bool NotifiedForReview {
		get {
			return _notifiedForReview ;
		}
		set {
			// This setter does not call Flush, so the value is written only when another member
			// saves the record.
			_notifiedForReview = value ;
		}
	}
}
