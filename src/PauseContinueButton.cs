/*
 * Resumes the game through GameView when this button is clicked.
 */
using UnityEngine;

public class PauseContinueButton:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}

	private	void OnClick()
	{
		GameView.GetInstance().GameResume();
	}

}
