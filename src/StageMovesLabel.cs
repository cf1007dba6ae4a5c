/*
 * Displays StageManager's StageMoves count on this object's UILabel, refreshed every frame.
 */
using UnityEngine;

public class StageMovesLabel:MonoBehaviour
{
	private	UILabel	_label;
	
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{		
		_label.text=string.Empty+StageManager.GetInstance().StageMoves.ToString();
	}
}
