/*
 * Moves to the next stage when clicked outside timed play, and shows a stage number as two digit
 * sprites.
 */
using UnityEngine;

public class NextStageClick:MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{	
		
	}
	

	private	void OnClick()
	{
		if (GameEngine.GetInstance().GameTimePlaying())
			return;
		
		GameView.GetInstance().NextStage();
	}

	public	void SetStage(int stage)
	{
		
		UISprite	number1=transform.FindChild("Number1").GetComponent(typeof(UISprite)) as UISprite;
		UISprite	number2=transform.FindChild("Number2").GetComponent(typeof(UISprite)) as UISprite;
		
		// Stages are grouped in eights: stage 8 shows 1-8, stage 9 shows 2-1 and stage 16 shows
		// 2-8.
		int	v1=(stage-1)/8+1;
		int	v2=stage%8;
		
		if (v2==0)
			v2=8;
		
		number1.spriteName=v1.ToString();
		number2.spriteName=v2.ToString();
	}
}
