/*
 * Each frame, sets its own sprite to the invite image when logged in to Facebook and to the reward
 * image when not. On click, it either asks the leaderboard panel to start login or sends the
 * invite-reward action.
 */
using UnityEngine;

public class JMFacebookInviteButton : MonoBehaviour
{
	private UISprite _sprite;

	private void Start()
	{
		// Takes the sprite from the same GameObject; Update uses it without a null check.
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
	}

	private void Update()
	{
		if (FB.IsLoggedIn)
		{
			this._sprite.alpha = 1f;
			this._sprite.spriteName = "FacebookConnectInviteButton";
		}
		else
		{
			this._sprite.alpha = 1f;
			this._sprite.spriteName = "FacebookConnectRewardButton";
		}
	}

	private void OnClick()
	{
		if (!FB.IsLoggedIn)
		{
			FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
		}
		else
		{
			MusicManager.GetInstance().PlayButtonClickSound();
			FacebookLeaderboardPannel.GetInstance().NotifyInviteRewardButtonClick();
		}
	}
}
