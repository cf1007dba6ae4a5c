using UnityEngine;

public class StoreEnableButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		if (IAPConnection.GetInstance ().Purchasing) {
						return;
				}
	}
}
