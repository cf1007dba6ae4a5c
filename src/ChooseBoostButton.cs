using UnityEngine;

public class ChooseBoostButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		UIManager.GetInstance().ShowView(UIManager.VIEW_ID_BOOST);
	}
	
}
