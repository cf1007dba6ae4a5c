/*
 * Stores two one-time reward flags as 0 or 1 in PlayerPrefs and exposes the component through a
 * static instance, so GetInstance returns null until Start runs.
 */
using UnityEngine;

public class UserRewardManager : MonoBehaviour {

	private const string FACEBOOK_LOGIN_REWARD_RECORD	= "FacebookLoginRewardRecord";
	private const string REVIEW_REWARD_RECORD		= "ReviewRewardRecord";	

	private const string APP_VERTION_RECORD = "AppVersionRecord";

	private static UserRewardManager _instance;

	// Use this for initialization
	void Start () {

		// Overwrites any stored version string on every start.
		PlayerPrefs.SetString(APP_VERTION_RECORD, "1.0.0");
		PlayerPrefs.Save();

		_instance = this;
	}

	public static UserRewardManager GetInstance() {
		return _instance;
	}

	public bool ReviewRewarded {
		get {
			// A missing key reads as 0, so an unset flag is false.
			int recorded = PlayerPrefs.GetInt(REVIEW_REWARD_RECORD, 0);
			return (recorded == 1);
		}
		set {
			PlayerPrefs.SetInt(REVIEW_REWARD_RECORD, (value) ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public bool FacebookLoginRewarded {
		get {
			int recorded = PlayerPrefs.GetInt(FACEBOOK_LOGIN_REWARD_RECORD, 0);
			return (recorded == 1);
		}
		set {
			PlayerPrefs.SetInt(FACEBOOK_LOGIN_REWARD_RECORD, (value) ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}
