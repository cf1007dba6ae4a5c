/*
 * Moves a collected-cube projectile toward a target transform over a fixed 28 frames, shrinking it
 * and pushing it sideways as it goes. On the last frame it plays a sound, destroys itself, lowers
 * GameEngine's flying count and adds Output units of cubeType to StageManager's gather total.
 * targetTransform and cubeType must be set by the spawner before the first Update.
 */
using UnityEngine;

public class GatherBullet : MonoBehaviour
{
	private const float  speed=56f;
	private const int FLY_FRAMES = 28;
	
	public Transform targetTransform;
	public int cubeType;
	
	/// <summary>
	/// Amount credited on arrival; 1 unless the spawner sets Output.
	/// </summary>
	private int _output=1;
	
	public int Output
	{		
		set { _output=value; }
		get { return _output; }	
	}
	
	private int _frames;
	private float _targetX;
	private float _targetY;
	private float _speedFacter;
	private int offsetDirection=1;
	
	// Use this for initialization
	void Start () 
	{
		_frames = 0;
		// Integer Random.Range excludes the upper bound, so this is 1 or 2, choosing a rightward
		// or leftward drift outside boss mode.
		offsetDirection=Random.Range(1,3);
	}
	
	// Update is called once per frame
	void Update () 
	{
		_frames++;
		
		
		if ( _frames < FLY_FRAMES )
		{
			// The fraction of the remaining distance covered each frame grows by 0.008, from 0.008
			// on frame 1 to 0.216 on frame 27, so the bullet accelerates toward the target.
			_speedFacter+=0.008f;
			float rateX=(targetTransform.position.x-transform.position.x)*_speedFacter;
			float rateY=(targetTransform.position.y-transform.position.y)*_speedFacter;
			transform.position+=new Vector3(rateX,rateY,0);
			
			// Scale runs linearly from about 1.18 on frame 1, that is 27*0.6/28+0.6, down to about
			// 0.62 on frame 27.
			transform.localScale=new Vector3( (FLY_FRAMES-_frames)*0.6f/FLY_FRAMES+0.6f,
			                                  (FLY_FRAMES-_frames)*0.6f/FLY_FRAMES+0.6f,
			                                  (FLY_FRAMES-_frames)*0.6f/FLY_FRAMES+0.6f );		
			
			switch(StageManager.GetInstance().StageMode)
			{
				case StageManager.STAGE_MODE_BOSS:
					// Sideways push of 28 minus the frame count, 27 units on frame 1 down to 1 on
					// frame 27; boss mode always pushes toward positive x.
					transform.localPosition=new Vector3(transform.localPosition.x+((float)(FLY_FRAMES-_frames))*1.0f,
					                                    transform.localPosition.y, 
					                                    transform.localPosition.z);						
					break;
				default:
					if ( offsetDirection==1 )
					{
						transform.localPosition=new Vector3(transform.localPosition.x+((float)(FLY_FRAMES-_frames))*1.0f,
						                                    transform.localPosition.y, 
						                                    transform.localPosition.z);
					}
					else
					{
						transform.localPosition=new Vector3(transform.localPosition.x-((float)(FLY_FRAMES-_frames))*1.0f,
						                                    transform.localPosition.y, 
						                                    transform.localPosition.z);
					}					
					break;
			}
		}
		else
		{
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_GATHER, 100, 3);
			name="unnamed";
			// Destroy takes effect at the end of the frame, so the counter update and the gather
			// credit below still run.
			Destroy (gameObject);
			GameEngine.GetInstance().FlyingGatherBulletNum--;

			StageManager.GetInstance().AddGatherTypeN(cubeType, _output);
		}		
	}
	
}
