/*
 * Walks a crab sprite back and forth between neighbouring map stages. Start picks a direction and
 * a randomly offset target beside currentStage. Update then switches between two modes: moving
 * toward that target while cycling walk frames, and waiting a random number of frames before
 * choosing the next target. InitParams must run before Start, because Start reads currentStage to
 * pick the first neighbour. The direction only reverses at stage 1 and MapPanel.STAGE_NUM, so a
 * crab keeps walking one way until it reaches an end.
 */
using UnityEngine;

public class CrabScript : MonoBehaviour {


	/// <summary>
	/// The walk animation advances one sprite every 6 frames, cycling crab1 to crab4.
	/// </summary>
	private const int CRAB_FRAME_GAP=6;
	private int ySpeed;
	private int currentStage;
	
	private float size;
	
	private Vector3 targetPos;
	
	private bool _moving=true;

	private int waitFrameIndex;
	private int waitFrameTarget;
	
	
	private int frameIndex=0;
	private bool moveDirection;
	private int crabFrameIndex=1;
	
	
	private UISprite _sprite;
	
	public void InitParams(int ys,int cs,float s){
		ySpeed=ys;
		currentStage=cs;
		size=s;
	}
	
	
	
	// Use this for initialization
	void Start () {
		_sprite=GetComponent(typeof(UISprite)) as UISprite;
		
		_moving=true;
		
		
	
		
		
		// Integer Random.Range excludes its upper bound, so this yields 1 or 2, a coin flip.
		if(Random.Range(1,3)==1){
			moveDirection=true;
			
	
		}else{
			
			moveDirection=false;
		
			
		}
		
		
		if(currentStage==1 && !moveDirection){
			
			moveDirection=true;
		}
		if(currentStage==MapPanel.STAGE_NUM && moveDirection){
			
			moveDirection=false;
		}
		
	
		targetPos=MapPanel.GetInstance().GetStagePosition((moveDirection)?(currentStage+1):(currentStage-1));
		targetPos=new Vector3(targetPos.x+Random.Range(-CrabManager.GetInstance().maxPosOffset,CrabManager.GetInstance().maxPosOffset),
							  targetPos.y+Random.Range(-CrabManager.GetInstance().maxPosOffset,CrabManager.GetInstance().maxPosOffset),
							  targetPos.z);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(_moving){
		Vector3 vecspan=targetPos-this.transform.localPosition;
	
			// Distance covered this frame, scaled by size so larger crabs walk faster.
			float step=ySpeed*Time.deltaTime*size;
			
			
			// Snapping when the step would reach or pass the target stops the crab from
			// overshooting it.
			if(step>=vecspan.magnitude){
				this.transform.localPosition=targetPos;
				
				_moving=false;
				
				
				waitFrameIndex=0;
				waitFrameTarget=Random.Range(CrabManager.GetInstance().minWaitFrame,CrabManager.GetInstance().maxWaitFrame);
				
				
				if(moveDirection){
					currentStage++;
				}else{
					currentStage--;
				}
				
				
				if(currentStage==1){
					moveDirection=true;
				}
				if(currentStage==MapPanel.STAGE_NUM){
					moveDirection=false;
				}
				
				
			}else{
				
				this.transform.localPosition+=vecspan*(step/vecspan.magnitude);
				
			}
			
			frameIndex++;
			if((frameIndex)%CRAB_FRAME_GAP==0){
				crabFrameIndex++;
				if(crabFrameIndex>4){
					crabFrameIndex=1;
				}
				
				_sprite.spriteName="crab"+crabFrameIndex;
			}
			
		}
		
		
		else{
			
			waitFrameIndex++;
			
			if(waitFrameIndex>waitFrameTarget){
				
				_moving=true;
				
				targetPos=MapPanel.GetInstance().GetStagePosition((moveDirection)?(currentStage+1):(currentStage-1));
				targetPos=new Vector3(targetPos.x+Random.Range(-CrabManager.GetInstance().maxPosOffset,CrabManager.GetInstance().maxPosOffset),
							  targetPos.y+Random.Range(-CrabManager.GetInstance().maxPosOffset,CrabManager.GetInstance().maxPosOffset),
							  targetPos.z);
				
				
			}
			
		}
		
		
		
		
		
	}
}
