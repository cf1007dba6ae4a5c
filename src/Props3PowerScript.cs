using UnityEngine;

public class Props3PowerScript : MonoBehaviour {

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
			if (powerFlag > 0) {
				cubeScript.ChangeToPowerCube(powerFlag);
				cubeScript.PowerFruitsLiveOneStepFlag = true;
			}
			cubeScript.DestroyMeBySuperPower();
		}
		Destroy(gameObject);
		if (name == "MagicPower") {
			GameEngine.GetInstance().FlyingPropsNum--;
		}
		GameEngine.GetInstance().ResetBackgroundBlockFlags();
	}
}
