/*
 * Sets the attached UISprite's width to fill the screen once, at startup.
 */
using UnityEngine;

public class SpriteWidthAutoFill : MonoBehaviour {

	private UISprite _sprite;
	
	void Start () {
		
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		
		// Screen width in pixels times UICameraSize gives the x scale; y and z stay unchanged.
		_sprite.transform.localScale = new Vector3(Screen.width * MyUIRoot.GetInstance().UICameraSize(), _sprite.transform.localScale.y, _sprite.transform.localScale.z);
	}
	
	void Update () {

	}
}
