using UnityEngine;

public class FacebookURLReceiver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnReceiveFacebookURL(string uri) {
		MessageWindow.GetInstance ().ShowWarning ("URI=" + uri);
		Debug.Log ("FacebookURLReceiver  OnReceiveFacebookURL  uri=" + uri);
	}
}
