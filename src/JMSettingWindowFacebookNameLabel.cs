using UnityEngine;

public class JMSettingWindowFacebookNameLabel : MonoBehaviour {
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		if(FB.IsLoggedIn){
			_label.text = "Facebook ID: \n" + FB.UserId;
		}else{
			_label.text = "Guest";
		}
	}
}
