/*
 * A click closes the training banner, then calls GameEngine's StartupViewWindowMove.
 */
using UnityEngine;

public class JMTrainingWindowBlankClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		MessageWindow.GetInstance().CloseTrainingBanner();
		GameEngine.GetInstance().StartupViewWindowMove();
	}
}
