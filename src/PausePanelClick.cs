/*
 * Clicking the object that carries this component resumes the game through GameView.
 */
using UnityEngine;

public class PausePanelClick:MonoBehaviour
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
