/*
 * Animates a score token in three phases. It rises 2 units a frame, then eases toward the fixed
 * point (-275, 431) while spinning. At frame 100 it adds its ScoreBulet score to the user's coins,
 * plays a sound and destroys itself.
 */
using UnityEngine;

public class CubeBuletScript : MonoBehaviour {

	private int WAIT_FRAMES = 30 ;
	private const int FLY_FRAMES = 100 ;

	private int _frames ;
	private float _targetX ;
	private float _targetY ;
	private Vector3 _targetPos ;
	private float _speedFacter ;
	private int _aiIndex ;

	// Use this for initialization
	void Start () {
		_frames = 0 ;
		_targetY = 431;
		_targetX = -275;

		// Integer Random.Range excludes its maximum, so the rise lasts 10 to 19 frames.
		WAIT_FRAMES = Random.Range(10, 20) ;

		_targetPos = new Vector3(_targetX, _targetY, transform.localPosition.z) ;
	}
	
	// Update is called once per frame
	void Update () {
		_frames ++ ;
		if(_frames < WAIT_FRAMES) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2, transform.localPosition.z) ;
		} else if(_frames < FLY_FRAMES) {
			// The factor grows by 0.01 each frame and the token moves that fraction of the
			// remaining gap. The first flight frame closes 1% of the gap and the tenth closes 10%.
			_speedFacter += 0.01f ;

			float deltaX = (_targetPos.x - transform.localPosition.x) * _speedFacter ;
			float deltaY = (_targetPos.y - transform.localPosition.y) * _speedFacter ;
			transform.localPosition = new Vector3(transform.localPosition.x + deltaX, transform.localPosition.y + deltaY, transform.localPosition.z) ;

			if(_frames > WAIT_FRAMES + 10) {
				transform.Rotate(new Vector3(0, 1, 0), 26);
			}
		} else {
			ScoreBulet buletScript = GetComponent(typeof(ScoreBulet)) as ScoreBulet ;
			UserManager.GetInstance().AddCorns(buletScript.GetScore()) ;
			MusicManager.GetInstance().PlaySE(MusicManager.SE_GRASS_DIG, 100, MusicManager.ID_SE_CH_1) ;
			Destroy(gameObject) ;
		}
	}
}
