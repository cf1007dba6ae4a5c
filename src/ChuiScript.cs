using UnityEngine;

public class ChuiScript : MonoBehaviour {

	private static ChuiScript _instance;

	void Start () {
		_instance = this;
		transform.localPosition = new Vector3( 0, 2000, -2 );
	}

	public static ChuiScript GetInstance() {
		return _instance;
	}
}
