/*
 * Shows and toggles one audio setting, background music or sound effects as chosen by _forMusic.
 * Start picks the sprite from SettingManager, and each click flips the setting, the sprite and the
 * matching MusicManager volume.
 */
using UnityEngine;

public class MuteButtonClick : MonoBehaviour
{
	public bool _forMusic = false;		//true for bgm, false for se
	private UISprite _sprite = null;

	// Use this for initialization
	void Start()
	{
		_sprite = transform.GetComponent(typeof(UISprite))as UISprite;
		if(_forMusic)
		{
			if(SettingManager.GetInstance().IsBGMEnable())
			{
				_sprite.spriteName = "MuteBGMOn";
			}
			else
			{
				_sprite.spriteName = "MuteBGMOff";
			}
		}
		else
		{
			if(SettingManager.GetInstance().IsSEEnable())
			{
				_sprite.spriteName = "MuteSEOn";
			}
			else
			{
				_sprite.spriteName = "MuteSEOff";
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	#region callback handle
	void OnClick()
	{
        MusicManager.GetInstance().PlayButtonClickSound();
		if(_forMusic)
		{
			// The sprite name is the only toggle state read here, so these strings must match the
			// names Start assigns.
			if(_sprite.spriteName.Equals("MuteBGMOn"))
			{
				SettingManager.GetInstance().SetBGMEnable(false);
				_sprite.spriteName = "MuteBGMOff";
				MusicManager.SetBGMVolume(0);
			}
			else
			{
				SettingManager.GetInstance().SetBGMEnable(true);
				_sprite.spriteName = "MuteBGMOn";
				// Re-enabling sets volume 80 rather than restoring any earlier level.
				MusicManager.SetBGMVolume(80);
			}
		}
		else
		{
			if(_sprite.spriteName.Equals("MuteSEOn"))
			{
				SettingManager.GetInstance().SetSEEnable(false);
				_sprite.spriteName = "MuteSEOff";
				MusicManager.SetSoundVolume(0);
			}
			else
			{
				SettingManager.GetInstance().SetSEEnable(true);
				_sprite.spriteName = "MuteSEOn";
				MusicManager.SetSoundVolume(80);
			}
		}
	}

	void OnPress(bool pressed)
	{

	}
    #endregion
}
