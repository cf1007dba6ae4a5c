using UnityEngine;

public class FacebookPlayer : MonoBehaviour {

	private const float MOVE_TIME = 1.0f;

	public Material _playerMDefault;

	private static FacebookPlayer _instance;

	// Use this for initialization
	void Start () {
		_instance = this;
	}

	public static FacebookPlayer GetInstance() {
		return _instance;
	}

	public void SetToStagePosIm(int stage) {
		transform.localPosition = StagePos(stage);
	}

	public void GotoStage(int stage) {
		iTween.MoveTo(gameObject, iTween.Hash("position", StagePos(stage), "time", MOVE_TIME, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	private Vector3 StagePos(int stage) {
		Vector3 p = MapPanel.GetInstance().GetStagePosition(stage);
		return new Vector3(p.x, p.y, transform.localPosition.z);
	}
}
