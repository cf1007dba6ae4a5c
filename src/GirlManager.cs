using UnityEngine;

public class GirlManager : MonoBehaviour {

	private static GirlManager _instance;

	private UISprite _girlSprite;

	void Start () {
		_instance = this;
		_girlSprite = transform.FindChild("GirlSprite").GetComponent(typeof(UISprite)) as UISprite;
	}

	public static GirlManager GetInstance() {
		return _instance;
	}

	public void ShowNormal() {
		_girlSprite.gameObject.SetActive(true);
		_girlSprite.spriteName = "GirlNormal";
	}

	public void GamePlayOn() {
		_girlSprite.spriteName = "GirlPlay";
	}

	public void GameLose() {
		_girlSprite.spriteName = "GirlLose";
	}

	public void Hide() {
		_girlSprite.gameObject.SetActive(false);
	}
}
