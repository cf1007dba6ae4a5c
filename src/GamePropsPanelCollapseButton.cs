using UnityEngine;

public class GamePropsPanelCollapseButton : MonoBehaviour {

	private const float tweenTime = 0.8f;

	private UISprite _sprite;

	// Use this for initialization
	void Start () {	
		this._sprite = this.GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick () {
		GamePropsPanel.GetInstance().NotifyPropsPanelCollapseButtonClicked();		
	}

}
