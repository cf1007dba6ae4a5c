/*
 * On click, passes this object's inspector-set index to BoostPanel's NotifySwitchClick.
 */
using UnityEngine;

public class SwitchClick:MonoBehaviour
{
	public int index;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnClick()
	{
		BoostPanel.GetInstance().NotifySwitchClick(index);
	}
}
