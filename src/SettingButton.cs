/*
 * Slides a row of button sprites in and out when this object is clicked, dimming the background
 * while they are shown. Start parks every button at local x=200, and OnClick toggles between
 * ShowButtonsCo and HideButtonsCo. Each coroutine starts an iTween move per button, 0.1 s apart,
 * then waits for the last move to finish. tweenFlag blocks any new toggle while a coroutine runs.
 * showFlag changes only once the animation has finished.
 */
using UnityEngine;
using System.Collections;

public class SettingButton : MonoBehaviour {
	
	public const int HIDE_OFFSET_X=200;
	public const float BUTTON_TIME_GAP=0.1f;
	
	public const float tweenTime=0.3f;
	/// <summary>
	/// Set in Start, so GetInstance returns null until this component has started.
	/// </summary>
	static private SettingButton _instance=null;
	
	public UISprite[] buttons;
	private bool showFlag=false;
	
	private int buttonCount =0;
	
	private bool tweenFlag=false;
	
	
	
	// Use this for initialization
	void Start () {
		_instance=this;
		showFlag=false;
		tweenFlag=false;
		buttonCount=buttons.Length;
		for(int i=0;i<buttonCount;i++)
		{
			// Only x changes; each button keeps its own y and z, which the tweens also preserve.
			buttons[i].transform.localPosition=new Vector3(HIDE_OFFSET_X,buttons[i].transform.localPosition.y,buttons[i].transform.localPosition.z);
		} 
	}
	
	public static SettingButton GetInstance(){return _instance; }
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// The click sound plays even when the click is ignored because a tween is running.
		if(tweenFlag==true)return;
		if(showFlag==true)
		{
			HideButtons();
		}
		else
		{
			ShowButtons();
		}	
		
	}
	
	public void ShowButtons()
	{
		if(showFlag==true)return;
		if(tweenFlag==true)return;
		StartCoroutine("ShowButtonsCo");
	}
	
	IEnumerator ShowButtonsCo() 
	{
		tweenFlag=true;
		MainView.GetInstance().ShowBlackBg(0.8f/2);
		// Buttons enter first to last and leave in reverse order.
		for(int i=0;i<buttonCount;i++)
		{
			iTween.MoveTo(buttons[i].gameObject, iTween.Hash("position",new Vector3(0,buttons[i].transform.localPosition.y,buttons[i].transform.localPosition.z),"time",tweenTime,"islocal",true,"easetype", iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds (BUTTON_TIME_GAP);
		} 
		// The loop has already waited n×0.1 s, and the last button started at (n−1)×0.1 s and
		// takes 0.3 s. Waiting another 0.2 s ends exactly when it lands: with 3 buttons it starts
		// at 0.2 s, lands at 0.5 s, and the coroutine ends at 0.3+0.2=0.5 s.
		yield return new WaitForSeconds (tweenTime-BUTTON_TIME_GAP);
		tweenFlag=false;
		showFlag=true;
	}
	
	
	public void HideButtons()
	{
		if(showFlag==false)return;
		if(tweenFlag==true)return;
		StartCoroutine("HideButtonsCo");
	}
	
	IEnumerator HideButtonsCo() 
	{
		tweenFlag=true;
		MainView.GetInstance().HideBlackBg();
		for(int i=buttonCount-1;i>=0;i--)
		{
			iTween.MoveTo(buttons[i].gameObject, iTween.Hash("position",new Vector3(HIDE_OFFSET_X,buttons[i].transform.localPosition.y,buttons[i].transform.localPosition.z),"time",tweenTime,"islocal",true,"easetype", iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds (BUTTON_TIME_GAP);
		} 
		yield return new WaitForSeconds (tweenTime-BUTTON_TIME_GAP);
		tweenFlag=false;
		showFlag=false;
	}
	
}
