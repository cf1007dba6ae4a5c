using UnityEngine;

public class DestroyMe2S : MonoBehaviour {

	private const int LIFE_TIME_BY_FRAME_COUNT = 50 ;

	private int _frames ;
	// Use this for initialization
	void Start () {
		_frames = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		_frames ++ ;
		// The check is strictly greater, so the object is destroyed on frame 51.
		if(_frames > LIFE_TIME_BY_FRAME_COUNT) {
			Destroy(gameObject) ;
		}
	}
}
