/*
 * Tints the child sprite named Background 70% gray while the button is held and opaque white on
 * release; Start must find that child and cache its sprite first.
 */
using UnityEngine;

public class UIButtonSplash : MonoBehaviour {
	private const int SPLASH_FRAME = 60;
	private bool _splash;
	private int _splashIndex;
	private UISprite _sprite;
	private Color _orignalColor;
	// Use this for initialization
	void Start () {
		_splash = false;
		_sprite = (UISprite)transform.FindChild ("Background").GetComponent (typeof(UISprite));
		_orignalColor = _sprite.color;
	}
	
	// Update is called once per frame
	void Update () {
		if (_splash) {
		}
	}
	void OnPress(bool pressed){
		if (pressed) {
			_splash = true;
			_splashIndex = 0;
		}
		if (pressed) {//clicked down. 
			_sprite.color = new Color (0.7f, 0.7f, 0.7f, 1.0f);
		} else {
			// Release always sets plain white, whatever the sprite's starting color.
			_sprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
}
