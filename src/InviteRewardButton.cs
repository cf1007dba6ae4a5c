using UnityEngine;

public class InviteRewardButton : MonoBehaviour {

	private UISprite _sprite;
	private bool _enabled = true;
	// Use this for initialization
	void Start () {
		_sprite = GetComponent (typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetEnable(bool f) {
		if (f && !_enabled) {
			_sprite.color = new Color(1.0f,1.0f,1.0f,1.0f);
		}

		if (!f && _enabled) {
			_sprite.color = new Color(0.4f,0.4f,0.4f,1.0f);
		}
		_enabled = f;
	}

	void OnPress(bool p) {
		if (!_enabled)
			return;
		
		if(p) {
			_sprite.color = new Color(0.4f,0.4f,0.4f,1.0f);
		} else {
			_sprite.color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}
	
	void OnClick() {
		if (!_enabled)
			return;

		FacebookLeaderboardPannel.GetInstance().NotifyInviteRewardButtonClick();
	}
}
