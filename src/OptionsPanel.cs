/*
 * Binds three option checkboxes to SettingManager. Start loads the stored magic effect, BGM and SE
 * settings into the checkboxes, and each checkbox callback writes its checkbox's state back.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour {
	
	private UICheckbox _magicEffectCheckBox;
	private UICheckbox _BGMCheckBox;
	private UICheckbox _SECheckBox;
	/// <summary>
	/// False until Start has finished copying settings onto the checkboxes. Each callback returns
	/// early while it is false, so a callback raised during setup does not write back to
	/// SettingManager.
	/// </summary>
	private bool _started;
	
	private bool _magicActive;
	private bool _bgmActive;
	private bool _seActive;
	
	// Use this for initialization
	void Start () {
		_started = false;
		
		_magicActive = false;
		_bgmActive = false;
		_seActive = false;
		
		GameObject go = transform.FindChild("MagicEffectCheckbox").gameObject;
		_magicEffectCheckBox = go.GetComponent(typeof(UICheckbox)) as UICheckbox;
		
		go = transform.FindChild("BGMCheckbox").gameObject;
		_BGMCheckBox = go.GetComponent(typeof(UICheckbox)) as UICheckbox;
		
		go = transform.FindChild("SECheckbox").gameObject;
		_SECheckBox = go.GetComponent(typeof(UICheckbox)) as UICheckbox;	
		
		_magicEffectCheckBox.isChecked = SettingManager.GetInstance().IsMagicEffectEnable();
		_BGMCheckBox.isChecked = SettingManager.GetInstance().IsBGMEnable();
		_SECheckBox.isChecked = SettingManager.GetInstance().IsSEEnable();
		
		_started = true;
		
		Debug.Log ("OptionPanel start end");
	}
	
	/// <summary>
	/// Reads the new state from the checkbox itself, so it relies on Start having found the
	/// checkboxes first.
	/// </summary>
	public void OnActivateBGM(){
		if(!_started)
		{
			return;
		}
		Debug.Log ("OnActivateBGM");
		SettingManager.GetInstance().SetBGMEnable(_BGMCheckBox.isChecked);
	}
	
	public void OnActivateSE(){
		if(!_started)
		{
			return;
		}
			
		Debug.Log ("OnActivateSE");
		SettingManager.GetInstance().SetSEEnable(_SECheckBox.isChecked);
	}
	
	public void OnActivateMagic(){
		if(!_started)
		{
			return;
		}
		
		Debug.Log ("OnActivateMagic");
		SettingManager.GetInstance().SetMagicEffectEnable(_magicEffectCheckBox.isChecked);
	}
}
