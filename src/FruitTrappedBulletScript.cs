/*
 * Flies this object toward a target cube set through FlyToFruit while two child light sprites
 * spin. Speed builds up every frame. On reaching the target it snaps onto it, adds one
 * TrappedCredit to the target's GameCube if that cube is Trapped, and then destroys itself. If no
 * target is set, or the target is gone, it destroys itself without crediting.
 */
using UnityEngine;

public class FruitTrappedBulletScript : MonoBehaviour
{
	private const int LIGHT_1_SPEED = 50;
	private const int LIGHT_2_SPEED = -30;	
	
	private UISprite spriteLight1;
	private UISprite spriteLight2;
	private UISprite spriteLight3;
	private GameObject targetCubeObj;
	private float speed=0;
	
	private float SPPED_STEP_PER_FRAME=1f;		
	private float SPPED_STEP_PER_FRAME_ACC=0.3f;	
	
	void Start () 
	{
		spriteLight1=transform.FindChild( "powerLight1" ).GetComponent( typeof(UISprite) ) as UISprite;
		spriteLight2=transform.FindChild( "powerLight2" ).GetComponent( typeof(UISprite) ) as UISprite;
		spriteLight3=transform.FindChild( "powerLight3" ).GetComponent( typeof(UISprite) ) as UISprite;		
		
		spriteLight1.depth=60;
		spriteLight2.depth=60;
		spriteLight3.depth=60;
	}
	
	void Update () 
	{		
		// The two lights turn in opposite directions, in degrees per second about the z axis.
		spriteLight1.transform.Rotate( new UnityEngine.Vector3( 0, 0 , 1 ), LIGHT_1_SPEED * Time.deltaTime );
		spriteLight2.transform.Rotate( new UnityEngine.Vector3( 0, 0 , 1 ), LIGHT_2_SPEED * Time.deltaTime );
		
		if ( targetCubeObj==null )
		{
			Destroy(gameObject);
			return;
		}
		// Arrival is when the remaining distance fits within this frame's step, so the bullet
		// never overshoots the target.
		if ( (targetCubeObj.transform.localPosition-transform.localPosition).magnitude <= speed*Time.deltaTime  )
		{
			transform.localPosition=targetCubeObj.transform.localPosition;
			GameCube gameCube=targetCubeObj.GetComponent( typeof(GameCube) ) as GameCube;
			if(gameCube.Trapped)
			{
				gameCube.TrappedCredit++;
			}
			
			Destroy(gameObject);
		}
		else
		{
			transform.localPosition+=(targetCubeObj.transform.localPosition-transform.localPosition).normalized*(speed*Time.deltaTime);
		}
		
		// Speed grows per frame, not per second, and its increment grows too. Starting from 0,
		// speed goes 1, then 2.3, then 3.9.
		speed+=SPPED_STEP_PER_FRAME;
		SPPED_STEP_PER_FRAME+=SPPED_STEP_PER_FRAME_ACC;
		
	}
	public void FlyToFruit(GameObject target)
	{
		targetCubeObj=target;
	}
}
