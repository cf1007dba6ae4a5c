/*
 * Shows the engine's current score factor as "x N" on this object's UILabel each frame.
 */
using UnityEngine;

public class ScoreFactorLabel:MonoBehaviour
{
	private	UILabel	_label;
		
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text="x "+GameEngine.GetInstance().ScoreFactor.ToString();
	}
}
