/*
 * Animates a column of jellyfish sprites that drift upward and wrap from maxPosY back to minPosY.
 * Start clones baseObj into a vertical stack and randomizes each fish's scale, x and starting
 * frame. Update advances every fish's frame once per frameGap frames and moves a fish only when
 * its cycle restarts.
 */
using UnityEngine;

public class JellyFishManager : MonoBehaviour {

	

	private int frameIndex=0;

	public GameObject baseObj;
	private GameObject[] jellyFishObjs;
	
	private UISprite[] jellyFishSprites;
	private int[] jellyFishFrameIndex;
	
	public int jellyFishTotalCount=5;
	public int jellyFishGapY=1000;
	public int jellyFishFrameCount=20;
	
	public float jellyFishMaxSize=1.2f;
	public float jellyFishMinSize=0.8f;
	
	public int minOffsetX=-300;
	public int maxOffsetX=300;
	public int minPosY=-650;
	public int maxPosY=16350;
	
	public int frameGap=4;
	public int moveStep=20;

	// Use this for initialization
	void Start () {
		
		jellyFishObjs=new GameObject[jellyFishTotalCount];
		jellyFishSprites=new UISprite[jellyFishTotalCount];
		jellyFishFrameIndex=new int[jellyFishTotalCount];
		
		// baseObj itself is the first fish. Each clone sits jellyFishGapY above the previous one,
		// so 5 fish at a gap of 1000 span 4000 units.
		jellyFishObjs[0]=baseObj;
		for(int i=1;i<jellyFishTotalCount;i++){
			
			jellyFishObjs[i]=Instantiate(baseObj) as GameObject;
			jellyFishObjs[i].transform.parent=baseObj.transform.parent;
			jellyFishObjs[i].transform.localPosition=jellyFishObjs[i-1].transform.localPosition+new Vector3(0,jellyFishGapY,0);
			
		}
		
		
		for(int i=0;i<jellyFishTotalCount;i++){
			
			float s=Random.Range(jellyFishMinSize,jellyFishMaxSize);
			jellyFishObjs[i].transform.localScale=new Vector3(s,s,1);
			jellyFishObjs[i].transform.localPosition=new Vector3(Random.Range(minOffsetX,maxOffsetX),jellyFishObjs[i].transform.localPosition.y,jellyFishObjs[i].transform.localPosition.z);
			
			jellyFishSprites[i]=(jellyFishObjs[i].transform.FindChild("fish").GetComponent(typeof(UISprite)) as UISprite);
			// Starting frames are picked at random from 1..jellyFishFrameCount-1 so the fish do
			// not flap in step.
			jellyFishFrameIndex[i]=Random.Range(1,jellyFishFrameCount);
		}
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		frameIndex++;
		// With frameGap 4 the body runs on frames 1, 5, 9 and so on, which slows the animation to
		// a quarter of the frame rate.
		if(frameIndex%frameGap!=1){
			return;
		}
		
		
		for(int i=0;i<jellyFishTotalCount;i++){
			
			// Frame numbers are padded to two digits, so frame 7 selects the sprite jf07.
			jellyFishSprites[i].spriteName="jf"+jellyFishFrameIndex[i].ToString("00");
			jellyFishSprites[i].MakePixelPerfect();
			if(jellyFishFrameIndex[i]==1){
				// A fish moves only once per full animation cycle, by moveStep scaled by its size.
				// A step of 20 at scale 1.1 moves it 22 units.
				jellyFishObjs[i].transform.localPosition=new Vector3(jellyFishObjs[i].transform.localPosition.x,
																	jellyFishObjs[i].transform.localPosition.y+moveStep*jellyFishObjs[i].transform.localScale.x,
																	jellyFishObjs[i].transform.localPosition.z);
				
				
				// Once past the top, a fish gets a new size and x and restarts at minPosY.
				if(jellyFishObjs[i].transform.localPosition.y>maxPosY){
					
					float s=Random.Range(jellyFishMinSize,jellyFishMaxSize);
					jellyFishObjs[i].transform.localScale=new Vector3(s,s,1);
					jellyFishObjs[i].transform.localPosition=new Vector3(Random.Range(minOffsetX,maxOffsetX),jellyFishObjs[i].transform.localPosition.y,jellyFishObjs[i].transform.localPosition.z);
			
					
					jellyFishObjs[i].transform.localPosition=new Vector3(jellyFishObjs[i].transform.localPosition.x,
																	     minPosY,
																	     jellyFishObjs[i].transform.localPosition.z);
				}
				
			}
			
			
			jellyFishFrameIndex[i]++;
			if(jellyFishFrameIndex[i]>jellyFishFrameCount){
				jellyFishFrameIndex[i]=1;
			}
			
		}
		
		
	}
}
