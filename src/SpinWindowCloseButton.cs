using UnityEngine;

public class SpinWindowCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Plays the click sound, then closes the Miik window.
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseMiikWindow();
	}
}
