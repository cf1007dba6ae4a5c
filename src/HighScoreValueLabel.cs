/*
 * Writes UserManager's high score as text into this object's UILabel every frame.
 */
using UnityEngine;



public class HighScoreValueLabel:MonoBehaviour
{
	private UILabel	_label;
	
	
	void Start()
	{
		_label=transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text=UserManager.GetInstance().GetHighScore().ToString();
	}
}
