/*
 * Copies the user name from UserManager into this object's UILabel every frame.
 */
using UnityEngine;



public class HighScoreLabel:MonoBehaviour
{
	private UILabel	_label;
	
	
	void Start()
	{
		this._label=transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text=UserManager.GetInstance().GetUserName();
	}
}
