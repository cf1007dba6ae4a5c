using UnityEngine;

public class Props4PowerScript : MonoBehaviour {

	private const float TWEEN_TIME = 0.5f;

	public Transform targetTransform;
	public GameCube cubeScript;

	private int powerFlag;

	public int PowerFlag {
		get {
			return this.powerFlag;
		}
		set {
			this.powerFlag = value;
		}
	}

	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", targetTransform.localPosition, "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "MoveTweenCompleteHandle", "onCompleteTarget", gameObject));
	}

	void MoveTweenCompleteHandle() {
		if (cubeScript != null) {
			cubeScript.DisplaySuperPowerLightAnim();
			cubeScript.OutputNum += 1;
		}
		Destroy(gameObject);
		GameEngine.GetInstance().FlyingPropsNum--;
	}
}
