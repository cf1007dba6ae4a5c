using UnityEngine;

public class StageTargetBannerClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Clicking the banner dismisses the banner itself.
		MessageWindow.GetInstance().CloseStageTargetBanner();
	}
}
