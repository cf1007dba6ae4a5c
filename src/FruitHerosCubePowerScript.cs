/*
 * Drives a glowing power marker that spins, pulses, flies to a random fruit cube and attaches to
 * it. Start finds four child sprites and begins a scale loop in which light 3's tween callbacks
 * alternate between two handlers, with light 4 tweened alongside, while Update spins lights 1 and
 * 2. A caller starts the flight with either fly method. The up-tween's callback asks GameEngine
 * for a random fruit and, if one exists, the down-tween's callback reparents the marker onto it
 * and chooses a power type. Each fly method reports a start to GameEngine, and each path that ends
 * the flight reports the stop.
 */
using System;
using UnityEngine;

public class FruitHerosCubePowerScript : MonoBehaviour
{
	private const int LIGHT_1_SPEED = 50;
	private const int LIGHT_2_SPEED = -30;
	
	private const float SCALE_TWEEN_TIME_3 = 0.8f;
	private const float FLY_UP_TWEEN_TIME = 1.8f;
	private const float FLY_DOWN_TWEEN_TIME = 0.2f;
	private const int FLY_OFFSET_Y = 100;
	
	/// <summary>
	/// Four child sprites looked up by name in Start; all later methods assume these children
	/// exist.
	/// </summary>
	private UISprite spriteLight1;
	private UISprite spriteLight2;
	private UISprite spriteLight3;
	private UISprite spriteLight4;
	
	/// <summary>
	/// Original local scales and rotation, captured before any tween, so the pulse factors are
	/// relative to the authored size and light 4's rotation can be undone before a flight.
	/// </summary>
	private UnityEngine.Vector3 sprite3OrigScale;
	private UnityEngine.Vector3 sprite4OrigScale;
	private Quaternion sprite4OrigRotation;
	
	private bool scaleFlag3=true;
	
	/// <summary>
	/// Public flags, expected to be set before Start runs; only rowFlag and columFlag are read
	/// here, to decide whether light 4 starts visible.
	/// </summary>
	public bool magicFlag=false;
	public bool bombFlag=false;
	public bool rowFlag=false;
	public bool columFlag=false;
	private GameObject targetCubeObj;
	
	// Use this for initialization
	void Start () 
	{
		spriteLight1=transform.FindChild( "powerLight1" ).GetComponent( typeof(UISprite) ) as UISprite;
		spriteLight2=transform.FindChild( "powerLight2" ).GetComponent( typeof(UISprite) ) as UISprite;
		spriteLight3=transform.FindChild( "powerLight3" ).GetComponent( typeof(UISprite) ) as UISprite;
		spriteLight4=transform.FindChild( "powerLight4" ).GetComponent( typeof(UISprite) ) as UISprite;
		
		spriteLight1.depth=60;
		spriteLight2.depth=60;
		spriteLight3.depth=60;
		spriteLight4.depth=60;
		
		if ( rowFlag==true || columFlag==true )
		{
			spriteLight4.alpha=1;
		}
		else
		{
			spriteLight4.alpha=0;
		}
		
		// Capture the originals before the first ScaleTo, otherwise later multiplications would
		// compound on an already tweened scale.
		sprite3OrigScale=spriteLight3.transform.localScale;
		sprite4OrigScale=spriteLight4.transform.localScale;
		sprite4OrigRotation=spriteLight4.transform.localRotation;
		
		// Light 3 grows to 1.2x and its completion callback starts the shrink half of the loop;
		// light 4 has no callback and simply follows in step, since both tweens share the same
		// duration.
		iTween.ScaleTo( spriteLight3.gameObject, iTween.Hash ( "scale",sprite3OrigScale*1.2f,
												  "time",SCALE_TWEEN_TIME_3,
												  "islocal",true,
												  "easetype",iTween.EaseType.linear,
												  "onComplete", "ScaleTweenCompleteHandle1",
			                                      "onCompleteTarget", gameObject ) );
		
		iTween.ScaleTo( spriteLight4.gameObject, iTween.Hash ( "scale",sprite4OrigScale*0.82f,
			                                                  "time",SCALE_TWEEN_TIME_3,
			                                                  "islocal",true,
			                                                  "easetype",iTween.EaseType.linear)
		              );
	}
	
	/// <summary>
	/// Shrink half of the pulse: light 3 to 0.8x and light 4 to 0.7x, then hand back to
	/// ScaleTweenCompleteHandle2, so the two handlers bounce forever between 0.8x and 1.2x.
	/// </summary>
	private void ScaleTweenCompleteHandle1()
	{
		iTween.ScaleTo( spriteLight3.gameObject, iTween.Hash ( "scale",sprite3OrigScale*0.8f,
			                                                  "time",SCALE_TWEEN_TIME_3,
			                                                  "islocal",true,
			                                                  "easetype",iTween.EaseType.linear,
			                                                  "onComplete", "ScaleTweenCompleteHandle2",
			                                                  "onCompleteTarget", gameObject ) );	
		
		iTween.ScaleTo( spriteLight4.gameObject, iTween.Hash ( "scale",sprite4OrigScale*0.7f,
			                                                  "time",SCALE_TWEEN_TIME_3,
			                                                  "islocal",true,
			                                                  "easetype",iTween.EaseType.linear)
		              );										  
	}
	
	/// <summary>
	/// Grow half of the pulse, the same targets as Start, chaining back to
	/// ScaleTweenCompleteHandle1.
	/// </summary>
	private void ScaleTweenCompleteHandle2()
	{
		iTween.ScaleTo( spriteLight3.gameObject, iTween.Hash ( "scale",sprite3OrigScale*1.2f,
			                                                  "time",SCALE_TWEEN_TIME_3,
			                                                  "islocal",true,
			                                                  "easetype",iTween.EaseType.linear,
			                                                  "onComplete", "ScaleTweenCompleteHandle1",
			                                                  "onCompleteTarget", gameObject ) );		

		iTween.ScaleTo( spriteLight4.gameObject, iTween.Hash ( "scale",sprite4OrigScale*0.82f,
			                                                  "time",SCALE_TWEEN_TIME_3,
			                                                  "islocal",true,
			                                                  "easetype",iTween.EaseType.linear)
		              );															  
	}
	// Update is called once per frame
	void Update () 
	{		
		// Rotation is degrees per second about z, so light 1 turns 50 degrees per second one way
		// and light 2 turns 30 degrees per second the other, independent of frame rate.
		spriteLight1.transform.Rotate( new UnityEngine.Vector3( 0, 0 , 1 ), LIGHT_1_SPEED * Time.deltaTime );
		spriteLight2.transform.Rotate( new UnityEngine.Vector3( 0, 0 , 1 ), LIGHT_2_SPEED * Time.deltaTime );
	}
	
	/// <summary>
	/// Variant that rises toward a height derived from the board's top row instead of the marker's
	/// own position; the rest of the flight is shared with FlyToRandomFruit.
	/// </summary>
	public void FlyToRandomFruitEx()
	{
		Debug.Log("FlyToRandomFruitEx  enter");
		spriteLight1.depth=60;
		spriteLight2.depth=60;
		spriteLight3.depth=60;
		// Hide light 4 and undo any 90 degree turn from an earlier landing, so the marker flies in
		// its neutral look.
		spriteLight4.alpha=0;
		spriteLight4.transform.localRotation=this.sprite4OrigRotation;
		GameEngine.GetInstance().NotifyCubePowerFlyStarted();
		
		iTween.ScaleTo( gameObject, iTween.Hash ( "scale",new UnityEngine.Vector3( 0.8f,0.8f,0.8f ),
												"time",SCALE_TWEEN_TIME_3,
												"islocal",true,
												"easetype",iTween.EaseType.linear)
					  );
		
		// Target y is the top row times tile height minus 100; for example, row 5 with 80 unit
		// tiles gives 300.
		float y=GameEngine.GetInstance().CurrentTopRow*GameEngine.GetInstance().tileHeight - FLY_OFFSET_Y;        
		iTween.MoveTo( gameObject, iTween.Hash ( "position",new UnityEngine.Vector3( transform.localPosition.x,y,transform.localPosition.z ),
												 "time",FLY_UP_TWEEN_TIME,
			                                     "islocal",true,
			                                     "easetype",iTween.EaseType.linear,
			                                     "onComplete", "FlyUpTweenCompleteHandle",
			                                     "onCompleteTarget", gameObject )
					  );
	}
	
	public void FlyToRandomFruit()
	{
		Debug.Log("FlyToRandomFruit  enter");
		spriteLight1.depth=60;
		spriteLight2.depth=60;
		spriteLight3.depth=60;
		spriteLight4.alpha=0;
		spriteLight4.transform.localRotation=this.sprite4OrigRotation;
		GameEngine.GetInstance().NotifyCubePowerFlyStarted();
		
		iTween.ScaleTo( gameObject, iTween.Hash ( "scale",new UnityEngine.Vector3( 0.8f,0.8f,0.8f ),
												"time",SCALE_TWEEN_TIME_3,
												"islocal",true,
												"easetype",iTween.EaseType.linear)
					  );
		
		// Normally rise 100 units, but if the marker is above the threshold it drops 100 instead;
		// with 80 unit tiles and the panel at y 100 the threshold is 720-100-60=560, so a marker
		// at 600 moves to 500 and one at 200 moves to 300.
		float y=transform.localPosition.y+FLY_OFFSET_Y;
	    float gameBottomBarContolOffY=GameEngine.GetInstance().tileHeight*9f-GameEngine.GetInstance().GamePanel.transform.localPosition.y-60f;
		if ( transform.localPosition.y>gameBottomBarContolOffY )
		{
			y=transform.localPosition.y-FLY_OFFSET_Y;
		}				  
		iTween.MoveTo( gameObject, iTween.Hash ( "position",new UnityEngine.Vector3( transform.localPosition.x,y,transform.localPosition.z ),
												 "time",FLY_UP_TWEEN_TIME,
			                                     "islocal",true,
			                                     "easetype",iTween.EaseType.linear,
			                                     "onComplete", "FlyUpTweenCompleteHandle",
			                                     "onCompleteTarget", gameObject )
					  );
	}
	
	
	/// <summary>
	/// Runs when the rise ends; the chosen fruit is stored in a field because
	/// FlyDownTweenCompleteHandle needs it after the second tween.
	/// </summary>
	private void FlyUpTweenCompleteHandle()
	{
		int x, y;
		targetCubeObj=GameEngine.GetInstance().GetARandomFruit(out x,out y);
		// With no fruit available the flight ends here, and the stop is still reported so
		// GameEngine's started and stopped notices stay paired.
		if ( targetCubeObj==null )
		{
			GameEngine.GetInstance().NotifyCubePowerFlyStopped();
			Destroy(gameObject);
			return;
		}
		
		// A short 0.2 second dive to the chosen cell while the scale returns from 0.8 to 1.
		iTween.MoveTo( gameObject, iTween.Hash ( "position", GameEngine.GetInstance().GetCubePosition( x, y ),
		                                         "time",FLY_DOWN_TWEEN_TIME,
		                                         "islocal",true,
		                                         "easetype",iTween.EaseType.linear,
		                                         "onComplete", "FlyDownTweenCompleteHandle",
		                                         "onCompleteTarget", gameObject )
					  );
		
		iTween.ScaleTo( gameObject, iTween.Hash ( "scale",new UnityEngine.Vector3( 1, 1, 1 ),
												 "time",SCALE_TWEEN_TIME_3,
		                                         "islocal",true,
		                                         "easetype",iTween.EaseType.linear)
					  );		
	}
	
	private void FlyDownTweenCompleteHandle()
	{
		// Re-checked because Unity's null comparison is also true for an object destroyed during
		// the dive.
		if (targetCubeObj==null)
		{
			GameEngine.GetInstance().NotifyCubePowerFlyStopped();
			Destroy(gameObject);
			return;
		}		

		// Parenting to the fruit and zeroing the local position makes the marker move with that
		// cube from now on.
		gameObject.transform.parent=targetCubeObj.transform;
		gameObject.transform.localPosition=new UnityEngine.Vector3(0,0,0);
		
		spriteLight4.alpha=1;
		
		// Lights 1 to 3 drop to depth 0 and light 4 rises to 62, so only the directional light
		// draws above the cube.
		spriteLight1.depth=0;
		spriteLight2.depth=0;
		spriteLight3.depth=0;
		spriteLight4.depth=62;
		
		GameCube gameCube=targetCubeObj.GetComponent( typeof(GameCube) ) as GameCube;
		// Random.Range with integers excludes the upper bound, giving 1 to 20; ten values are even
		// and map to type 1, ten are odd and map to type 2, an even split.
		int power_type=UnityEngine.Random.Range(1, 21);
		if ( (power_type%2)==0 )
		{
			power_type=1;
		}
		else
		{
			power_type=2;
		}
		Debug.Log("FlyDownTweenCompleteHandle   stage="+UserManager.GetInstance().Stage);
		Debug.Log("FlyDownTweenCompleteHandle   stage="+GameEngine.GetInstance().Stage3PowerFlag);
		// In stage 3, when GameEngine's stage 3 flag is set, the type is always 2, overriding the
		// random draw.
		if (UserManager.GetInstance().Stage==3 && GameEngine.GetInstance().Stage3PowerFlag==true)
		{
			power_type=2;
		}
		
		if ( power_type==2 )
		{
			// Type 2 turns light 4 by a quarter turn so its look differs from type 1.
			spriteLight4.transform.Rotate( new UnityEngine.Vector3( 0, 0 , 1 ), 90 );
		}
		
		gameCube.NotifyCubePowerGen(gameObject,power_type);	
		
		GameEngine.GetInstance().NotifyCubePowerFlyStopped();
	}
}
