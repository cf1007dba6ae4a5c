using UnityEngine;

public class PauseResumeButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// Resuming only closes the pause window; game state is not touched here.
		MessageWindow.GetInstance().ClosePauseWindow();
		
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
