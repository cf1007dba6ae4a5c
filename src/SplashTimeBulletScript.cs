/*
 * Moves this object from its local position to a cube's position in FLY_FRAMES equal steps, then
 * reports the hit to GameEngine and destroys itself.
 */
using UnityEngine;

public class SplashTimeBulletScript : MonoBehaviour {
	public const int FLY_FRAMES=10;
	
	private int _targetX;
	private int _targetY;
	
	private int frameIndex=0;
	
	Vector3 targetPos;
	Vector3 stepAmt;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		this.transform.localPosition+=stepAmt;
		// This fires on the tenth Update, after ten steps have covered the full distance set in
		// SetTarget.
		if(frameIndex>=FLY_FRAMES-1)
		{
			GameEngine.GetInstance().NotifySplashAt(_targetX,_targetY);
			Destroy(this.gameObject);
		}
		frameIndex++;
	}
	
	public void SetTarget(int x,int y)
	{
		_targetX=x;
		_targetY=y;
		targetPos=GameEngine.GetInstance().GetCubePosition(x,y);
		stepAmt=(targetPos-transform.localPosition)/FLY_FRAMES;
	}
}
