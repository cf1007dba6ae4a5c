using UnityEngine;

public class NoSaveButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		//..message window will auto close
		MessageWindow.GetInstance().CloseDialog();
	}
}
