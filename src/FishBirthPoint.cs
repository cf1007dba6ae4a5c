/*
 * Spawns fishCount copies of baseObj as children, each at a random spot within birthPosX and
 * birthPosY of this point and with its own random speed, vertical speed and size. Later it shows
 * or hides them by height. fishObjs holds the copies plus baseObj in its last slot, so
 * UpdateFishesVisibility toggles the template too.
 */
using UnityEngine;

public class FishBirthPoint : MonoBehaviour {


	
	private const int FISH_VISIBLE_GAP=1200;
	public int leftBoundX=-30;
	public int rightBoundX=30;
	
	public int maxSpeed=30;
	public int minSpeed=15;
	
	public int minYSpeed;
	public int maxYSpeed=10;
	
	public int ySwipeFrame=30;

	public float maxSize=1.2f;
	public float minSize=0.8f;
	public int fishCount=1;
	
	public int birthPosX=30;
	public int birthPosY=30;
	
	public string spriteNamePrefix="Fish_";
	public int fishFrameGap=5;
	public int fishFrameCount=2;
	
	public int spriteDepth=10;
	public bool rightDirection;
	
	public GameObject baseObj;
	private GameObject[] fishObjs;
	
	// Use this for initialization
	void Start () {
		
		GameObject newObj;
		float size;
		FishScript fishScript;
		
		
		int fishSpeed=Random.Range(minSpeed,maxSpeed);
		int fishYSpeed=Random.Range(minYSpeed,maxYSpeed);
		fishObjs=new GameObject[fishCount+1];
		
		for(int i=0;i<fishCount;i++){
		newObj=Instantiate(baseObj) as GameObject;
		newObj.transform.parent=this.transform;
		size=Random.Range(minSize,maxSize);
		
		// Integer Random.Range excludes the maximum, so x spans -birthPosX to birthPosX-1.
		newObj.transform.localPosition=new Vector3(Random.Range(-birthPosX,birthPosX),Random.Range(-birthPosY,birthPosY),0);
		
		fishScript=newObj.GetComponent(typeof(FishScript)) as FishScript;
		
		
		// The position is set before InitParams because InitParams records it as the point the
		// fish swims around.
		fishScript.InitParams(Random.Range(minSpeed,maxSpeed),Random.Range(minYSpeed,maxYSpeed),
							  leftBoundX,rightBoundX,ySwipeFrame,rightDirection,size,
							  spriteNamePrefix,fishFrameGap,fishFrameCount,spriteDepth);
		
		
		fishObjs[i]=newObj;
		}
		fishObjs[fishCount]=baseObj;
		
		
		
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void UpdateFishesVisibility(){
		// Returns quietly if called before Start has filled the array.
		if(fishObjs==null){
			return ;	
		}
		
		
		for(int i=0;i<fishObjs.Length;i++){
			
			// Height is summed over the fish, this point and the grandparent transform; beyond
			// 1200 units either side of zero the fish is deactivated.
			if(Mathf.Abs(fishObjs[i].transform.localPosition.y+this.transform.localPosition.y+transform.parent.parent.localPosition.y)>FISH_VISIBLE_GAP){
				fishObjs[i].gameObject.active=false;
				

				
			}else{
				
			
				fishObjs[i].gameObject.active=true;
			}
		}
		
	}
}
