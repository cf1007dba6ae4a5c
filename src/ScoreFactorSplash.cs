/*
 * While Splash(true) is in effect, makes the sprite flicker: white on every fourth frame and
 * bluish on the others.
 */
using UnityEngine;

public class ScoreFactorSplash:MonoBehaviour
{
	private	int			_splashIndex=0;
	private UISprite	_sprite;
	private bool		_splash;

	void Start()
	{
		_sprite=GetComponent(typeof(UISprite)) as UISprite;
		
		_splash=false;
	}
	
	void Update()
	{
		if (!_splash)
			return;
		
		_splashIndex++;
		
		// When splashing stops, the sprite keeps whichever color it was given last.
		if (_splashIndex%4==0)
			_sprite.color=new Color(1.0f,1.0f,1.0f,1.0f);
		else
			_sprite.color=new Color(0.5f,0.5f,1.0f,1.0f);
	}
	
	public	void	Splash(bool v)
	{
		_splash=v;
	}
}
