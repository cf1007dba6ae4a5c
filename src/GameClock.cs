/*
 * Shows remaining game time as a draining slider and a minutes:seconds label; Start stores the
 * static instance.
 */
using UnityEngine;

public class GameClock : MonoBehaviour
{
	private static GameClock _instance;
	private UIFilledSprite _fillSprite;
	private UISlider _slider;
	private UILabel _timeLabel;
	private int _lastSecond;
	void Start ()
	{
		_instance = this;
		_timeLabel = transform.FindChild ("Label").GetComponent (typeof(UILabel)) as UILabel;
		_timeLabel.text = "0";
		_slider = GetComponent (typeof(UISlider)) as UISlider;
		_lastSecond = 60;
	}
	
	void Update ()
	{
	}
	
	public static GameClock GetInstance ()
	{
		return _instance;
	}
	
	public void UpdateTime (double mSecs, int totalTime)
	{
		// Falls from 1 at the start to 0 once mSecs reaches totalTime seconds.
		_slider.sliderValue = 1.0f - (float)(mSecs / (totalTime * 1000));
		// Whole seconds left, clamped at 0; totalTime 90 and mSecs 30500 give 90 - 30 = 60, shown
		// as 1:00.
		int diff = System.Math.Max (0, (int)(totalTime - Mathf.Floor ((float)(mSecs / 1000))));
		_timeLabel.text = (diff / 60).ToString () + ":" + (diff % 60).ToString ("00");
	}
	
	public void UpdateTimeEx (double mSecs, int totalTime)
	{
		//in ms
		_slider.sliderValue = 1.0f - (float)(mSecs / (totalTime * 1000));
	}
}
