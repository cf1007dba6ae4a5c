/*
 * Grows a booster from 0.02 to full scale in 0.3 seconds. It then shakes it around its start
 * position and finally destroys the cube at the SetXY coordinates.
 */
using UnityEngine;

public class Props5Script : MonoBehaviour {
	
	public const int LAST_fRAME = 36;
	public const int SHAKE_POS_OFFSET = 3;
	public const float TWEEN_TIME = 0.3f;
	
	int _xCo;
	int _yCo;
	
	public int frameIndex;
	
	private Vector3 origPos;
	
	// Use this for initialization
	void Start () {
		origPos = transform.localPosition;
		
		transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", TWEEN_TIME, "islocal", true));
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex ++;
		
		// Counts frames, not time, so it ends on the 37th Update and lasts longer at low frame
		// rates.
		if(frameIndex > LAST_fRAME){
			GameEngine.GetInstance().DestroyCubeByBooster(_xCo, _yCo);
	
			Destroy(gameObject);
			GamePropsPanel.GetInstance().ResetPropsButton();
			
			GameEngine.GetInstance().ResetBackgroundBlockFlags();
		}
		else{
			// The integer Random.Range excludes its maximum, so offsets run from -3 to 2.
			transform.localPosition = new Vector3(origPos.x + Random.Range(-SHAKE_POS_OFFSET, SHAKE_POS_OFFSET), origPos.y + Random.Range(-SHAKE_POS_OFFSET, SHAKE_POS_OFFSET), origPos.z);
		}
	}
	
	public void SetXY(int xx, int yy)
	{
		_xCo = xx;
		_yCo = yy;
	}
}
