/*
 * Moves a heal projectile in equal steps from a start point to an end point. After a short pause
 * it spawns the wood heal effect at its spot and destroys itself. Until SetStartPosition sets
 * _moving, Update counts pause frames instead of moving.
 */
using UnityEngine;

public class HealScript : MonoBehaviour {
	
	private const int FRAME_COUNT = 30;
	private const int FRAME_COUNT_LAG = FRAME_COUNT / 2;
	
	private bool _moving;

	private float _speedX;
	private float _speedY;
	
	private int frameLag;
	
	private float endX;
	private float endY;
	
	private int _heal;
	private int _healIndex;
	private bool _aiFlag;
	
	/////////////////
	
	public HealScript()
	{
	}
	
	private void Start()
	{
		frameLag = 0;
	}
	
	private void Update()
	{
		if( _moving ){
			// The check runs before stepping, so the object stops within one step of the target on
			// both axes without snapping onto it. A zero-length move stops at once.
			if( Mathf.Abs( endX - transform.localPosition.x ) <= Mathf.Abs( _speedX ) ){
				if( Mathf.Abs( endY - transform.localPosition.y ) <= Mathf.Abs( _speedY ) ){
					
					
					_moving = false;
					return;
				}
			}
			transform.localPosition = new Vector3( transform.localPosition.x + _speedX,
			                                       transform.localPosition.y + _speedY, -1.5f );
			
			
		}else{
			frameLag++;
			// Counts 16 frames after arrival, since the test is strictly greater than 15.
			if( frameLag > FRAME_COUNT_LAG ){
				InvokeHealEffect();
				
				Destroy(gameObject);
			}
		}
	}
	
	public void InvokeHealEffect(){
		
		GameObject go = null;
		
		go = Instantiate( GameEngine.GetInstance().woodHealEffectPrefab ) as GameObject;	
		go.transform.position = new Vector3( transform.position.x, transform.position.y-0.12f ,-0.26f);
	}
	

	public void SetStartPosition( float startx, float starty, float endx, float endy, int index ) {

		_moving = true;
		transform.localPosition = new Vector3( startx, starty, -1.5f );
		
		// Thirty steps cover the distance; going from y 200 to y 20, each frame moves -6.
		_speedX = (endx - startx) / FRAME_COUNT;
		_speedY = (endy - starty) / FRAME_COUNT;
		
		endX = endx;
		endY = endy;
		
		_healIndex = index;
	}

	public void SetAttackData( int heal, bool ai ){
		_heal = heal;
		
		_aiFlag = ai;
	}
}
