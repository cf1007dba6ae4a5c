/*
 * Flies a booster sprite in two 0.8-second legs, then applies it. Start moves it 40 left and 50
 * up, and propsAnimFinish1 moves it 30 right and 40 down. propsAnimFinish2 then destroys the cube
 * at the coordinates from SetXY, uses prop 1, removes the sprite and resets the prop buttons and
 * background flags.
 */
using UnityEngine;

public class Props1Script : MonoBehaviour {
	
	private const float TWEEN_TIME = 0.8f;
	
	/// <summary>
	/// Set through SetXY; stays 0,0 if it is never called before the second leg ends.
	/// </summary>
	int _xCo;
	int _yCo;
	
	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x - 40, transform.localPosition.y + 50, transform.localPosition.z), "time", TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, 
			"onComplete", "propsAnimFinish1", 
			"onCompleteTarget", gameObject));
	}
	
	void propsAnimFinish1(){
		// Measured from where the first leg ended.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x + 30, transform.localPosition.y - 40, transform.localPosition.z), "time", TWEEN_TIME, "islocal", true, 
			"onComplete", "propsAnimFinish2", 
			"onCompleteTarget", gameObject));
	}
	
	void propsAnimFinish2(){
		GameEngine.GetInstance().DestroyCubeByBooster(_xCo, _yCo);
		
		GamePropsPanel.GetInstance().UseProp(1);
		
		Destroy(gameObject);
		GamePropsPanel.GetInstance().ResetPropsButton();
		
		GameEngine.GetInstance().ResetBackgroundBlockFlags();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetXY(int xx, int yy)
	{
		_xCo = xx;
		_yCo = yy;
	}
}
