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
		iTween.MoveTo(gameObject, iTween.Hash("position", StagePos(stage), "time", MOVE_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
			"oncomplete", "GotoStageComplete", "oncompleteparams", stage));
	}

	//after the tween to the next stage: the booster it unlocks, or the stage view
	void GotoStageComplete(int stage) {
		if (UIManager.GetInstance().TweenToNextStageFlag && !GameBottomBannerView.GetInstance().DisplayBoostUnlockMessage(stage)) {
			UIManager.GetInstance().TweenToNextStageFlag = false;
			MainView.GetInstance().ShowStageView();
		}
	}

	private Vector3 StagePos(int stage) {
		Vector3 p = MapPanel.GetInstance().GetStagePosition(stage);
		return new Vector3(p.x, p.y, transform.localPosition.z);
	}
}
