using UnityEngine;
//游戏标题代码
public class GameTitle : MonoBehaviour {
	private UISprite _sprite;
	void Start () {
		_sprite = (UISprite)GetComponent(typeof(UISprite));
		if(LangManager.GetInstance().IsChinese())
		{
			_sprite.spriteName = "Title";
		}
		
		else
		{
			_sprite.spriteName = "Title-en";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
