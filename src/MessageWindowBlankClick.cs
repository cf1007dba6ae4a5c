using UnityEngine;

public class MessageWindowBlankClick : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A click on the blank window area only writes a debug log line.
	/// </summary>
	void OnClick() {
		Debug.Log ("MessageWindowBlankClick  enter");
	}
}
