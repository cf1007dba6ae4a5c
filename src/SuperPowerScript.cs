/*
 * Animates a super-power marker flying to a cube and then turns that cube into a power cube.
 * TargetPos, PowerFlag and CubeObj must be set before Start runs, because Start begins the tweens
 * right away. The tweens chain through their onComplete handlers: move and grow, then shrink, then
 * convert the cube and destroy the marker.
 */
using UnityEngine;

public class SuperPowerScript : MonoBehaviour {

	private const float TWEEN_TIME = 0.15f ;
	
	private int targetX ;
	private int targetY ;
	private Vector3 targetPos ;
	private int powerFalg ;
	private GameObject cubeObj ;
	private GameCube cubeBaseScript ;

	public Vector3 TargetPos {
		get {
			return this.targetPos ;
		}
		set {
			this.targetPos = value ;
		}
	}

	public int PowerFlag {
		get {
			return this.powerFalg ;
		}
		set {
			this.powerFalg = value ;
		}
	}

	public GameObject CubeObj {
		get {
			return this.cubeObj ;
		}
		set {
			this.cubeObj = value ;
		}
	}

	public GameCube CubeBaseScript {
		get {
			return this.cubeBaseScript ;
		}
		set {
			this.cubeBaseScript = value ;
		}
	}

	// Use this for initialization
	void Start () {
		// Moves to TargetPos in local space over 0.15 s while a parallel tween grows the marker to
		// (100, 40, 1). The onComplete on the move continues the chain.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetPos, "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "MoveTweenCompleteHandle", "onCompleteTarget", gameObject)) ;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(100, 40, 1), "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear)) ;
	}

	void MoveTweenCompleteHandle() {
		// Shrinks the marker to (8, 2, 1) in half the time, 0.075 s, before the cube is changed.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(8, 2, 1), "time", TWEEN_TIME / 2, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenCompleteHandle", "onCompleteTarget", gameObject)) ;
	}
	
	void ScaleTweenCompleteHandle() {
		if(cubeObj != null) {
			// The cube's script is looked up from CubeObj here, not taken from CubeBaseScript.
			GameCube cubeScript = cubeObj.GetComponent(typeof(GameCube)) as GameCube;
			cubeScript.DisplaySuperPowerLightAnim() ;
			
			// Broom, lightning and ice-shovel each pass their own flag to ChangeToPowerCube.
			// Converting blocks to fruits, and any other flag, leaves the cube type unchanged.
			switch(powerFalg) {
			case GameEngine.SuperPower_BROOM:
				cubeScript.ChangeToPowerCube(GameEngine.SuperPower_BROOM) ;
				break;
			case GameEngine.SuperPower_LIGHTNING:
				cubeScript.ChangeToPowerCube(GameEngine.SuperPower_LIGHTNING) ;
				break;
			case GameEngine.SuperPower_ICESHOVEL:
				cubeScript.ChangeToPowerCube(GameEngine.SuperPower_ICESHOVEL) ;
				break;
			case GameEngine.SuperPower_CONVERT_BLOCKS_TO_FRUITS:
				break;
			}
			// These two calls run for every flag, including the ones that changed nothing above.
			cubeScript.PowerFruitsLiveOneStepFlag = true ;
			cubeScript.DestroyMeBySuperPower() ;
		}
		
		// The marker destroys itself even when no cube was assigned.
		Destroy(gameObject) ;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
