/*
 * Shows "Invite" or "Connect" depending on the Facebook login state, and sends a click to the
 * leaderboard panel's matching handler.
 */
using UnityEngine;

public class JMSettingFacebookConnectButton : MonoBehaviour {
	public UILabel _buttonLabel;
	private bool _connected;
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		_connected = FB.IsLoggedIn;
		if(_connected){
			_buttonLabel.text = "Invite";
		}else{
			_buttonLabel.text = "Connect";
		}
	}
	
	void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		// Uses the login state that the last Update cached, so the label and the action match.
		if(_connected){
			FacebookLeaderboardPannel.GetInstance().NotifyInviteRewardButtonClick();
		}else{
			FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
		}
	}
}
