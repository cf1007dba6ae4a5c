using UnityEngine;

public class FacebookShareButtonClickScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI click handler. It plays the click sound, then notifies the leaderboard panel.
	/// </summary>
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		FacebookLeaderboardPannel.GetInstance().NotifyShareButtonClicked();
	}	
	
}
