using UnityEngine;

public class ContinueBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// NGUI calls this when the object is clicked; it returns to the main view.
	/// </summary>
	void OnClick(){
		UIManager.GetInstance().ShowView(View.MAIN);
	
	}
}
