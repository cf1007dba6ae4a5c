using UnityEngine;

public class ContinueGoButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		GameView.GetInstance().NotifyGameClearFinishExt();
	
	}
}
