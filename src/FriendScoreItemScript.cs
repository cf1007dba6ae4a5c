using UnityEngine;

public class FriendScoreItemScript : MonoBehaviour {
	private const int FLY_Y_OFFSET = 240;
	private const float MOVE_FRAMES = 12;

	private string _fId = string.Empty;
	public bool noScore = false;
	private UISprite _inviteButton;

	private Vector3 targetPos;

	private UITexture _friendIconTexture;

	public string FacebookId {
		get{ return _fId;}
		set{ _fId = value;}
	}

	// Use this for initialization
	void Start () {
		targetPos = transform.localPosition;
		transform.localPosition = new Vector3( targetPos.x, targetPos.y - FLY_Y_OFFSET, targetPos.z );
		_moving = true;
		moveIndex = 0;
		Transform t = transform.FindChild ("inviteButton");
		if (t != null)
			_inviteButton = transform.FindChild ("inviteButton").GetComponent (typeof(UISprite)) as UISprite;

		_friendIconTexture = transform.FindChild("iconObj").FindChild("friendIcon").GetComponent(typeof(UITexture)) as UITexture;
		if (UserProfileImageManager.GetInstance ().IsHaveProfile (_fId)) {
			Material tm = new Material(Shader.Find("Unlit/Transparent Colored"));
			tm.mainTexture = UserProfileImageManager.GetInstance().GetProfile(_fId);
			_friendIconTexture.material = tm;
		} else {
			_friendIconTexture.material = FacebookPlayer.GetInstance()._playerMDefault;
		}
	}
	
	// Update is called once per frame
	int moveIndex = 0;

	const float speedFactor = 0.05f;

	bool _moving = false;

	const float speed = 20;
	void Update () {
		if( _moving )
		{
			moveIndex ++;
			if( moveIndex > MOVE_FRAMES )
			{
				_moving = false;
				transform.localPosition = targetPos;
			} else {
				transform.localPosition = new Vector3( transform.localPosition.x, transform.localPosition.y + speed, transform.localPosition.z );
			}
		}
	}

	public void UpdateFriendProfile () {
		if (UserProfileImageManager.GetInstance ().IsHaveProfile (_fId)) {
			if (_friendIconTexture.material != FacebookPlayer.GetInstance()._playerMDefault)
				Destroy(_friendIconTexture.material);
			Material tm = new Material(Shader.Find("Unlit/Transparent Colored"));
			tm.mainTexture = UserProfileImageManager.GetInstance().GetProfile(_fId);
			_friendIconTexture.material = tm;
		}
	}

	void OnPress(bool p) {
		if (!noScore)
			return;

		if(p) {
			_inviteButton.color = new Color(0.4f,0.4f,0.4f,1.0f);
		} else {
			_inviteButton.color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		_inviteButton.MarkAsChanged ();
	}
	
	void OnClick() {
		if (!noScore)
			return;
		MusicManager.GetInstance().PlayButtonClickSound();
		FacebookLeaderboardPannel.GetInstance ().InviteFriendsNonPlay ();
	}
}
