using UnityEngine;

public class PauseBackButton1:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		GameEngine.GetInstance().GameDestroy();
		
		GameView.GetInstance().BackMainMenuEx();
		MusicManager.GetInstance().PlayBGM(3,100);
		
	}

}
