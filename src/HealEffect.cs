/*
 * Spawns a heal projectile under the UI camera and sets it flying between two rows on one side of
 * the screen.
 */
using UnityEngine;

public class HealEffect : MonoBehaviour {
	
	public GameObject healEffectPrefab;
	private static HealEffect _instance;

	public HealEffect()
	{
	}
	
	private void Start()
	{
		_instance = this;
	}
	
	public static HealEffect GetInstance()
	{
		return _instance;
	}
	
	public void InvokHealingEffect(int fromIndex, int toIndex, bool ai, int healAmt){
		float startX, startY, endX, endY;
		if(ai){
			startX = 360;
			endX = 360;
			
		}else{
			startX = -400;
			endX = -400;
		}
		
		// Rows are 90 units apart, starting at y 200 and going down; row 2 gives 200 - 180 = 20.
		// The start and end x match, so the move is vertical.
		startY = 200 - fromIndex*90;
		endY = 200 - toIndex*90;

		GameObject pGo = null;

		pGo = Instantiate(healEffectPrefab) as GameObject;
		pGo.transform.parent = UIManager.GetInstance().GetCamera().transform;
		pGo.transform.localScale = new Vector3( 1, 1, 1);
		HealScript _script = pGo.GetComponent(typeof(HealScript)) as HealScript;
		_script.SetStartPosition( startX, startY, endX, endY, toIndex );
		_script.SetAttackData( healAmt, ai );

	}
}
