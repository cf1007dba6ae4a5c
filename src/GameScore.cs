/*
 * Copies the GameView score into this object's label every frame.
 */
using UnityEngine;

public class GameScore : MonoBehaviour
{
	private UILabel _label;
	void Start ()
	{
		_label = GetComponent (typeof(UILabel)) as UILabel;
	}
	
	void Update ()
	{
		_label.text = GameView.GetInstance().Score.ToString();
	}
}
