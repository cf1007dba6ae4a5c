using UnityEngine;

public class ReviewWindowLaterButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Only closes the window; unlike the never button, ReviewRewarded stays unchanged.
	/// </summary>
	void OnClick () {
		MessageWindow.GetInstance().CloseReviewWindow();
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
