using UnityEngine;

public class BuyBoosterWindowClose : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Unity calls this by name as a UI click message, so keep the name.
	/// </summary>
	void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ClosePurchaseBooster();
	}
}
