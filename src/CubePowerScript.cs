/*
 * Drives a power effect that spins and pulses its child light sprites, then flies to a random
 * fruit cube, attaches to it, passes its power type to that cube and destroys itself. Start caches
 * four child sprites and starts a scale loop that bounces between the two ScaleTween handlers.
 * Update spins lights 1 and 2 each frame. A call to FlyToRandomFruit or FlyToRandomFruitEx starts
 * the upward move, whose iTween completion runs FlyUpTweenCompleteHandle and then
 * FlyDownTweenCompleteHandle. GameEngine is told when the flight starts, and each of the three
 * exits that destroy the object tells it the flight stopped.
 */
using UnityEngine;

public class CubePowerScript : MonoBehaviour 
{
	public bool magicFlag = false;
	
	private UISprite spriteLight1;
	private UISprite spriteLight2;
	private UISprite spriteLight3;
	
	private UISprite spriteLight4;
	
	/// <summary>
	/// Pulse targets are always multiples of these stored values, so repeated tweens do not
	/// compound the scale.
	/// </summary>
	private Vector3 sprite3OrigScale;
	private Vector3 sprite4OrigScale;
	private Quaternion sprite4OrigRotation;
	
	/// <summary>
	/// Degrees per second about the z axis; the opposite signs spin lights 1 and 2 in opposite
	/// directions.
	/// </summary>
	private const int LIGHT_1_SPEED = 50;
	private const int LIGHT_2_SPEED = -30;
	
	private const float SCALE_TWEEN_TIME_3 = 0.8f;
	
	private const float FLY_UP_TWEEN_TIME = 1.8f;
	private const float FLY_DOWN_TWEEN_TIME = 0.2f;
	
	/// <summary>
	/// Distance in local units for the upward hop in both fly methods.
	/// </summary>
	private const int FLY_OFFSET_Y = 100;
	
	private bool scaleFlag3 = true;
	
	private int _powerType;
	/// <summary>
	/// Write-only; the value is read only when landing, where it is passed to the target cube.
	/// </summary>
	public int PowerType
	{
		set{_powerType = value;}
	}
	
	private GameObject targetCubeObj;
	
	// Use this for initialization
	void Start () {
		spriteLight1 = transform.FindChild("powerLight1").GetComponent(typeof(UISprite)) as UISprite;
		spriteLight2 = transform.FindChild("powerLight2").GetComponent(typeof(UISprite)) as UISprite;
		spriteLight3 = transform.FindChild("powerLight3").GetComponent(typeof(UISprite)) as UISprite;
		
		spriteLight4 = transform.FindChild("powerLight4").GetComponent(typeof(UISprite)) as UISprite;
		
		// Light 4 draws above the others but starts at alpha 0, so it stays hidden until the
		// landing shows it.
		spriteLight1.depth = 0;
		spriteLight2.depth = 0;
		spriteLight3.depth = 0;
		spriteLight4.depth = 1;
		
		spriteLight4.alpha = 0;
		
		sprite3OrigScale = spriteLight3.transform.localScale;
		sprite4OrigScale = spriteLight4.transform.localScale;
		sprite4OrigRotation = spriteLight4.transform.localRotation;
		// Light 3 is tweened up to 1.2x with a completion callback, while light 4 follows with the
		// same duration but no callback. The two handlers keep handing control back and forth, so
		// the pulse repeats for as long as this object exists.
		iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale*1.2f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenCompleteHandle1", "onCompleteTarget", this.gameObject));
		iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale*0.82f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
		
	}
	
	/// <summary>
	/// iTween calls this handler by its name string, so renaming it silently stops the pulse loop.
	/// </summary>
	private void ScaleTweenCompleteHandle1()
	{
		iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale*0.8f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenCompleteHandle2", "onCompleteTarget", this.gameObject));
		iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale*0.7f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
	}
	
	private void ScaleTweenCompleteHandle2()
	{
		iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale*1.2f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenCompleteHandle1", "onCompleteTarget", this.gameObject));
		iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale*0.82f, "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		// Multiplying by deltaTime keeps the spin rate frame-rate independent; at 60 fps light 1
		// turns about 0.83 degrees per frame.
		spriteLight1.transform.Rotate(new Vector3(0,0,1), LIGHT_1_SPEED*Time.deltaTime);
		spriteLight2.transform.Rotate(new Vector3(0,0,1), LIGHT_2_SPEED*Time.deltaTime);		
	}
	
	/// <summary>
	/// Relies on Start having already cached the sprites. The target height comes from the board's
	/// top row; for example, CurrentTopRow 8 and tileHeight 80 give destY 640 - 100 = 540.
	/// </summary>
	public void FlyToRandomFruitEx()
	{
		Debug.Log("FlyToRandomFruitEx  enter");
		
		// Raises lights 1 to 3 above board content while the effect is in flight.
		spriteLight1.depth = 60;
		spriteLight2.depth = 60;
		spriteLight3.depth = 60;
		spriteLight4.alpha = 0;
		
		spriteLight4.transform.localRotation = sprite4OrigRotation;
		
		GameEngine.GetInstance().NotifyCubePowerFlyStarted();
		// The whole object shrinks to 0.8 over 0.8 s, while the move lasts 1.8 s.
		iTween.ScaleTo(this.gameObject, iTween.Hash( "scale", new Vector3(0.8f, 0.8f, 0.8f), "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
		
		float destY = GameEngine.GetInstance().CurrentTopRow * GameEngine.GetInstance().tileHeight - FLY_OFFSET_Y;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, destY, transform.localPosition.z), "time", FLY_UP_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "FlyUpTweenCompleteHandle", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Looks the sprites up again, so this variant works even if it runs before Start has cached
	/// them.
	/// </summary>
	public void FlyToRandomFruit()
	{
		spriteLight1 = transform.FindChild("powerLight1").GetComponent(typeof(UISprite)) as UISprite;
		spriteLight2 = transform.FindChild("powerLight2").GetComponent(typeof(UISprite)) as UISprite;
		spriteLight3 = transform.FindChild("powerLight3").GetComponent(typeof(UISprite)) as UISprite;
		spriteLight4 = transform.FindChild("powerLight4").GetComponent(typeof(UISprite)) as UISprite;
		
		spriteLight1.depth = 60;
		spriteLight2.depth = 60;
		spriteLight3.depth = 60;
		spriteLight4.alpha = 0;
		
		spriteLight4.transform.localRotation = sprite4OrigRotation;
		
		GameEngine.GetInstance().NotifyCubePowerFlyStarted();
		iTween.ScaleTo(this.gameObject, iTween.Hash( "scale", new Vector3(0.8f, 0.8f, 0.8f), "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
		
		// Hops up by 100 unless the object is above the threshold, in which case it hops down. For
		// example, with tileHeight 80 and GamePanel y -300 the threshold is 720 + 300 - 60 = 960,
		// so y 1000 gives destY 900.
		float destY = transform.localPosition.y + FLY_OFFSET_Y;
		if(transform.localPosition.y > GameEngine.GetInstance().tileHeight*9 - GameEngine.GetInstance().GamePanel.transform.localPosition.y - 60)
		{
			destY = transform.localPosition.y - FLY_OFFSET_Y;
		}
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, destY, transform.localPosition.z), "time", FLY_UP_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "FlyUpTweenCompleteHandle", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// A null result means there is no fruit to target, so the effect ends at once. Otherwise the
	/// object drops onto the cube's position in 0.2 s.
	/// </summary>
	private void FlyUpTweenCompleteHandle()
	{

		int cubeX, cubeY;
		
		targetCubeObj = GameEngine.GetInstance().GetARandomFruit(out cubeX, out cubeY);
		if(targetCubeObj == null)
		{
			GameEngine.GetInstance().NotifyCubePowerFlyStopped();
			Destroy(gameObject);
			return;
		}
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", GameEngine.GetInstance().GetCubePosition(cubeX, cubeY), "time", FLY_DOWN_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "FlyDownTweenCompleteHandle", "onCompleteTarget", this.gameObject));
		iTween.ScaleTo(this.gameObject, iTween.Hash( "scale", new Vector3(1f, 1f, 1f), "time", SCALE_TWEEN_TIME_3, "islocal", true, "easetype", iTween.EaseType.linear));
	}
	
	private void FlyDownTweenCompleteHandle()
	{
		// Unity's overloaded == also treats a cube destroyed during the 0.2 s drop as null.
		if(targetCubeObj == null)
		{
			GameEngine.GetInstance().NotifyCubePowerFlyStopped();
			Destroy(gameObject);
			return;
		}
		
		// Parents the effect to the cube at local origin, so it sits at the cube's centre.
		transform.parent = targetCubeObj.transform;
		
		transform.localPosition = new Vector3(0,0,0);
		spriteLight4.alpha = 1;
		
		spriteLight1.depth = 0;
		spriteLight2.depth = 0;
		spriteLight3.depth = 0;
		spriteLight4.depth = 62;
		
		GameCube targetCube = targetCubeObj.GetComponent(typeof(GameCube)) as GameCube;
		// Random.Range with int arguments excludes the maximum, so dice is 1 to 20, giving ten
		// even and ten odd values. That is an even chance of type 1 or type 2, unless stage 3 with
		// Stage3PowerFlag forces type 2.
		int dice = Random.Range(1,21);
		int inflationType = dice % 2 == 0 ? 1 : 2;
		Debug.Log("FlyDownTweenCompleteHandle   stage="+UserManager.GetInstance().Stage);
		Debug.Log("FlyDownTweenCompleteHandle   stage="+GameEngine.GetInstance().Stage3PowerFlag);
		if(UserManager.GetInstance().Stage == 3 && GameEngine.GetInstance().Stage3PowerFlag)
		{
			inflationType = 2;
		}
		
		// inflationType only decides whether light 4 is turned 90 degrees; the cube receives
		// _powerType.
		if(inflationType == 2)
		{
			spriteLight4.transform.Rotate(new Vector3(0,0,1), 90);
		}
		
		targetCube.NotifyCubePowerGenEx(_powerType);
		GameEngine.GetInstance().NotifyCubePowerFlyStopped();
		
		Destroy(gameObject);
	}
}
