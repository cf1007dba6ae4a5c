using UnityEngine;

public class ReviewWindowNeverButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick () {
		MessageWindow.GetInstance().CloseReviewWindow();
		MusicManager.GetInstance().PlayButtonClickSound();

		// Sets ReviewRewarded true even though no review was given.
		UserRewardManager.GetInstance().ReviewRewarded = true;				
	}
}
