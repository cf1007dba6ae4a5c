/*
 * Shows text on a label that holds for about 80 frames after ShowMessage, then fades, and once
 * invisible occasionally shows a random tip.
 */
using UnityEngine;

public class GameMessage : MonoBehaviour
{
	private static GameMessage _instance;
	private UILabel _label;
	private int _frameIndex;
	
	// Use this for initialization
	void Start ()
	{
		_instance = this;
		_label = GetComponent (typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Alpha drops 0.01 per frame, so a full fade takes about 100 frames.
		if (_frameIndex > 80) {
			if (_label.alpha > 0.0f) {
				_label.alpha -= 0.01f;
			} else if (HitRandom()) {
				ShowMessage (GameTipManager.GetInstance ().GetRandomTip ());
			}
		} else {
			_frameIndex++;
		}
	}
	
	bool HitRandom ()
	{
		// Range excludes 300, so this is a 1 in 300 chance per frame.
		int r = Random.Range (0, 300);
		if (r == 5) {
			return true;
		}
		return false;
	}
	
	public static GameMessage GetInstance ()
	{
		return _instance;
	}
	
	public void ShowMessage (string s)
	{
		if (null == _label) {
			return;
		}
		_label.alpha = 1.0f;
		_frameIndex = 0;
		_label.text = s;
	}
	
	public void Clear ()
	{
		if (null == _label) {
			return;
		}
		_label.text = string.Empty;
	}
}
