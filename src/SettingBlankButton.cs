using UnityEngine;

public class SettingBlankButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Plays the click sound, then hides the setting buttons.
		MusicManager.GetInstance().PlayButtonClickSound();
		SettingButton.GetInstance().HideButtons();
	}
}
