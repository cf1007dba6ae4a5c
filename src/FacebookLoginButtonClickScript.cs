using UnityEngine;

public class FacebookLoginButtonClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
	}
}
