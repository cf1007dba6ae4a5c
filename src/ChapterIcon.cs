using UnityEngine;

public class ChapterIcon : MonoBehaviour {
	private UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		// Integer division: stages 6 to 13 give chapter 1, and 14 to 21 give chapter 2.
		int chapter=(UserManager.GetInstance().Stage+2)/8;
		_sprite.spriteName=("city"+chapter);
		
		
	}
}
