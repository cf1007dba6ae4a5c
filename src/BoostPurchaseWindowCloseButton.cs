using UnityEngine;

public class BoostPurchaseWindowCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Closes the window without the click sound that the OK button plays.
	/// </summary>
	void OnClick () {
		MessageWindow.GetInstance().CloseBoostPurchaseWindow();
	}
}
