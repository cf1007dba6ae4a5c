/*
 * Booster that moves right at 450 units per second and destroys the cube under it on each frame.
 */
using UnityEngine;

public class Props3Script : MonoBehaviour {
	
	private const float TWEEN_TIME = 0.8f;
	private const int SPEED = 450;
	private const int MAGIC_NUM = 40;
	
	int _xCo;
	int _yCo;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x + SPEED * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
		
		// Past the board's width plus 40 (tileWidth 80 and colum 8 give 680), it uses boost 2,
		// removes itself and lowers FlyingPropsNum.
		if(transform.localPosition.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + MAGIC_NUM){
			GameBottomBannerView.GetInstance().UseBoost(2);
			
			Destroy(gameObject);
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			
			GameEngine.GetInstance().FlyingPropsNum --;
			
			GameEngine.GetInstance().ResetBackgroundBlockFlags();
		}
		else{
			// The row comes from y over tileHeight and the column from x over tileWidth.
			GameEngine.GetInstance().DestroyCubeByBooster((int)(transform.localPosition.y / GameEngine.GetInstance().tileHeight), (int)(transform.localPosition.x / GameEngine.GetInstance().tileWidth));
		}
	}
	
	public void SetXY(int xx, int yy)
	{
		_xCo = xx;
		_yCo = yy;
	}
}
