/*
 * Each frame, shows 00:00:00 on its UILabel when SpinManager reports a free spin ready, otherwise
 * SpinManager's countdown string.
 */
using UnityEngine;

public class SpinWindowTimeLabel:MonoBehaviour
{
	private UILabel _label;
	
	void Start()
	{
		
		_label = GetComponent(typeof(UILabel)) as UILabel;

	}
	
	void Update()
	{
		if(SpinManager.GetInstance().IsFreeSpinReady())
		{
			_label.text = "00:00:00";
			
		}
		else
		{
			_label.text = SpinManager.GetInstance().GetTimeLeftString();
		}
	}
	
}
