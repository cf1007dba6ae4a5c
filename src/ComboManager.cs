using UnityEngine;

public class ComboManager : MonoBehaviour {

	private static ComboManager _instance;

	void Start () {
		_instance = this;
	}

	public static ComboManager GetInstance() {
		return _instance;
	}

	public int GetCombo() {
		return GameEngine.GetInstance().matchCombo;
	}

	public void Wrong() {
		GameEngine.GetInstance().matchCombo = 0;
	}
}
