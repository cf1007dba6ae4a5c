/*
 * Plays the stage-complete banner animation. Show(true) places the panel at three times size on
 * its start position and starts a frame counter, which Update advances. After 30 frames the panel
 * moves 250 units up over one second while its scale falls toward 1; Show(false) hides it by
 * scaling to zero.
 */
using UnityEngine;


public class StageCompletePanel:MonoBehaviour
{
	private  const int		LAST_FRAME=30;
	private	 const int		FLY_FRAME=30;
	private	 const float	SCALE_FACTOR=3.0f;

	static StageCompletePanel	_instance;
	
	private	int				frameIndex;
	
	Vector3					origPostion;
	Vector3					targetPosition;

	private bool			_show;
	
	void Start()
	{
		_instance=this;
		
		
		origPostion=transform.localPosition;
		// Target is 250 units above the start position, which is taken once in Start.
		targetPosition=new Vector3(origPostion.x,origPostion.y+250.0f,origPostion.z);
		
		// Zero scale keeps the panel invisible until Show(true).
		transform.localScale=new Vector3(0.0f,0.0f,0.0f);
	}
	
	void Update()
	{
		if (!_show)
			return;
		
		frameIndex++;
		
		// Frames 1 to 29 hold the panel at three times size.
		if (frameIndex==FLY_FRAME)
		{
			iTween.MoveTo(gameObject,iTween.Hash("position",targetPosition,"time",1,"islocal",true));
		}
		
		if (frameIndex>FLY_FRAME && frameIndex<=(FLY_FRAME*2))
		{
			// Scale falls linearly over frames 31 to 60: 1 + 2 * (1 - (frame - 30) / 30). Frame 31
			// gives about 2.93, frame 45 gives 2.0, and frame 60 gives exactly 1.0.
			transform.localScale=new Vector3(1.0f+2.0f*(1.0f-(frameIndex-FLY_FRAME)/(float)FLY_FRAME),1.0f+2.0f*(1.0f-(frameIndex-FLY_FRAME)/(float)FLY_FRAME),1.0f+2.0f*(1.0f-(frameIndex-FLY_FRAME)/(float)FLY_FRAME));
		}
		else if (frameIndex==(FLY_FRAME*2))
		{
			transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
	}
	
	
	public static StageCompletePanel	GetInstance()
	{
		return _instance;
	}
	
	public	void Show(bool v)
	{
		Debug.Log("stage complete show "+v.ToString());
		if (v)
		{
			// A second Show(true) while visible does not restart the animation or the sound.
			if (_show)
				return;
			
			transform.localScale=new Vector3(3.0f,3.0f,3.0f);
			transform.localPosition=origPostion;
			
			frameIndex=0;
			_show=true;
			
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_STAGE_COMPLETE,100,2);
		}
		else
		{
			// Hiding only zeroes the scale; the position is reset on the next Show(true).
			transform.localScale=new Vector3(0.0f,0.0f,0.0f);
			_show=false;
		}
	}
}
