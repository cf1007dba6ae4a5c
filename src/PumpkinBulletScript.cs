using UnityEngine;

public class PumpkinBulletScript : MonoBehaviour {

	private const float TWEEN_TIME = 0.5f;

	private int _bulletType;
	private GameCube _targetCube;

	public void SetBulletType(int t) {
		_bulletType = t;
	}

	public void SetTargetCube(GameCube g) {
		_targetCube = g;
	}

	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", _targetCube.transform.localPosition, "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "MoveTweenCompleteHandle", "onCompleteTarget", gameObject));
	}

	void MoveTweenCompleteHandle() {
		GameEngine.GetInstance().FlyingBeansNum--;
		Destroy(gameObject);
		if (_targetCube != null && !_targetCube.IsDestroying()) {
			_targetCube.SetCubeType(_bulletType, false);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_targetCube.GetCOX(), _targetCube.GetCOY(), _bulletType);
		}
	}
}
