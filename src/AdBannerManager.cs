using UnityEngine;

public class AdBannerManager : MonoBehaviour {

	private static AdBannerManager _instance;

	// Use this for initialization
	void Start () {
		_instance = this;
		if (WillDisplayAD()) {
			System.Console.WriteLine("[ad] banner");
		}
	}

	public static AdBannerManager GetInstance() {
		return _instance;
	}

	public static bool WillDisplayAD() {
		return !UserManager.GetInstance().AdDisabled;
	}

	public void DisableAd() {
		System.Console.WriteLine("[ad] banner removed");
	}

	public void ShowInterstitialAD() {
		if (WillDisplayAD()) {
			System.Console.WriteLine("[ad] interstitial");
		}
	}
}
