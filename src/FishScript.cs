/*
 * Moves one fish sprite left and right between turn points around its spawn position, flipping it
 * to face its travel direction, and bobs it up and down in alternating phases. The spawner calls
 * InitParams right after instantiating, before Start scales and names the sprite from the stored
 * size and prefix.
 */
using UnityEngine;

public class FishScript : MonoBehaviour {
	
	private UISprite _sprite;
	private int speed;
	private int ySpeed;
	private int leftBoundX;
	private int rightBoundX;
	private int ySwipeFrame;
	private float size;
		
	private bool rightDirection;
	private bool origDirectionRight;
	private bool upDirection=false;
	
	private int frameIndex=0;
	
	
	private string spriteNamePrefix;
	private int frameGap;
	private int frameCount;
	
	private int spriteDepth;
	
	private Vector3 origPos;
	private Quaternion origRotation;
		
	public void InitParams(int s,int ys,int lbx,int rbx,int ysf,bool rd,float ss,string snp,int fg,int fc,int sd){
		
		speed=s;
		ySpeed=ys;
		leftBoundX=lbx;
		rightBoundX=rbx;
		// Each fish gets a phase length between ysf-10 and ysf+9, so fish from one spawner bob out
		// of step.
		ySwipeFrame=Random.Range(ysf-10,ysf+10);
		rightDirection=rd;
		size=ss;
		
		
		spriteNamePrefix=snp;
		frameGap=fg;
		frameCount=fc;
		
		spriteDepth=sd;
		
		origDirectionRight=rightDirection;
		// Captured here, so the caller must place the fish first; both turn points are measured
		// from this position.
		origPos=this.transform.localPosition;
		origRotation=this.transform.localRotation;
	}
	
	
	// Use this for initialization
	void Start () {
		
		_sprite=GetComponent(typeof(UISprite)) as UISprite;
	_sprite.MakePixelPerfect();
		
		_sprite.transform.localScale=new Vector3(_sprite.transform.localScale.x*size,_sprite.transform.localScale.y*size,1);
		
		
		 _sprite.depth=spriteDepth;
		
		 _sprite.spriteName=spriteNamePrefix+ "1";
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		frameIndex++;
		
		if(rightDirection){
			transform.localPosition=new Vector3(transform.localPosition.x+speed*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			if(transform.localPosition.x>=origPos.x+rightBoundX){
				
				rightDirection=false;
				// The original rotation is restored, then flipped 180 degrees about Y only when
				// travelling opposite to the starting direction, so facing stays correct without
				// rotations piling up.
				this.transform.localRotation=origRotation;
				
			
				if(origDirectionRight!=rightDirection){
				
				this.transform.Rotate(new Vector3(0,1,0),180);
				}
				
			}
		
		}else{
			transform.localPosition=new Vector3(transform.localPosition.x-speed*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			if(transform.localPosition.x<=origPos.x-leftBoundX){
				
				rightDirection=true;
				this.transform.localRotation=origRotation;
				
				if(origDirectionRight!=rightDirection){
				
				
					this.transform.Rotate(new Vector3(0,1,0),180);
				}
			}
			
			
		}
		
		
		
		// Vertical drift applies on only about half the frames, which roughly halves the average
		// vertical speed.
		if(Random.Range(1,3)==1){
			
		
			// The direction alternates every ySwipeFrame frames; with 30, frames 1 to 29 move down
			// and 30 to 59 move up.
			if((frameIndex/ySwipeFrame)%2==1){
				upDirection=true;
			}else{
				upDirection=false;
			}
		
			transform.localPosition=new Vector3(transform.localPosition.x,transform.localPosition.y+((upDirection)?(ySpeed*Time.deltaTime):(-ySpeed*Time.deltaTime)),transform.localPosition.z);
		
			
		
		
		
		
		
		
		}
	}
}
