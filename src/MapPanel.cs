/*
 * Singleton controller for the scrolling stage map. Start caches the fish birth points, the
 * Stage1..StageN objects, the player object and the mask clouds by fixed child names. It then
 * scrolls to the stage after StageManager.HighestStage. GoStage moves the panel and its clip
 * window, then recomputes the cloud mask and which stages and fishes are shown. Each stage status
 * update also refreshes the cloud mask.
 */
using UnityEngine;

public class MapPanel : MonoBehaviour {
	
	
	private const float yOffMax=23063;
	private const int CLOUD_NUM=54;
	private const int CLOUD_GAP=360;
	private const int VISIBLE_GAP=1000;
	public GameObject bossIconPrefab;
	
	public GameObject fishManager;
	private FishBirthPoint[] fishBirths; 
	public int stageNum = 300;
	private static MapPanel _instance;
	private GameObject playerObj;
	private UIPanel mapPanel ;
	public static int STAGE_NUM = 300;
	
	public GameObject contentWrapperObj;
	private GameObject[] stages;
	private UIPanel _dragPannel;
	
	private GameObject mapMuskObj;
	
	private UISprite[] muskClouds;
	
	private int magicMapYOffset;
	// Use this for initialization
	void Start () {
		stages=new GameObject[stageNum];
		_instance=this;
		
		
		fishBirths=new FishBirthPoint[fishManager.transform.childCount];
		for(int i=0;i<fishManager.transform.childCount;i++){
			fishBirths[i]=fishManager.transform.GetChild(i).GetComponent(typeof(FishBirthPoint)) as FishBirthPoint;

		}
		
		
		for(int i=0;i<stageNum;i++){
			stages[i]=transform.FindChild("AAATempO").FindChild("Stage"+(i+1)).gameObject;
		}
		_dragPannel= GetComponent(typeof(UIPanel)) as UIPanel;
		
		playerObj=transform.FindChild("AAATempO").FindChild("Player-Obj").gameObject;
		mapMuskObj=transform.FindChild("AAATempO").FindChild("map-Musk").gameObject;
		
		
		// Slot 0 is left empty so that cloud N is stored at index N.
		muskClouds = new UISprite[CLOUD_NUM+1];
		for(int i=1;i<=CLOUD_NUM;i++){
		muskClouds[i]=mapMuskObj.transform.FindChild("muskCloud"+i).GetComponent(typeof(UISprite)) as UISprite;
			muskClouds[i].alpha=1.0f;
		}
		UpdateCloudMusk();
		
		
		GoStage(StageManager.HighestStage+1);
		FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);
		mapPanel=GetComponent(typeof(UIPanel)) as UIPanel;
		magicMapYOffset=0;
		
			
			magicMapYOffset=20;
		contentWrapperObj.transform.localPosition=new Vector3(0,magicMapYOffset,0);
			
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void UpdateStageVisibility(){
	
		
		
		for(int i=0;i<STAGE_NUM;i++){
				// A stage stays active only while its y, offset by the panel's scroll, lies within
				// VISIBLE_GAP of the view. Active stages also refresh their status.
				if(Mathf.Abs(stages[i].transform.localPosition.y+this.transform.localPosition.y)>VISIBLE_GAP)
				{
				stages[i].gameObject.active=false;
					
			
			
				}else{
					
			
			
					
				stages[i].gameObject.active=true;
					
					UpdateStageStatus(i+1);
				}
			}
		
		for(int i=0;i<fishBirths.Length;i++){
			
			fishBirths[i].UpdateFishesVisibility();
			
		}
		
		
	}
	
	
	
	public static MapPanel GetInstance()
	{
		return _instance;
	}
	
	public GameObject GetStageObject(int targetStage){
		
		// An out-of-range stage number falls back to the first stage object instead of failing.
		if(targetStage<1||targetStage>stageNum){
			Debug.Log("MapPanel   GetStageObject  000");
			
			return stages[0];
		}
		
		return stages[targetStage-1];
	}
	
	public Vector3 GetStagePosition(int targetStage){
		
		if(targetStage<1||targetStage>MapPanel.STAGE_NUM){
			Debug.Log("MapPanel   GetStagePosition  000");
			return new Vector3(0,0,0);
		}
		
		return stages[targetStage-1].transform.localPosition;
	}
	
	/// <summary>
	/// Stage numbers above STAGE_NUM are pulled down to it. Anything below 1, or above stageNum, is
	/// ignored.
	/// </summary>
	public void GoStage(int targetStage){
		
		if(targetStage>MapPanel.STAGE_NUM){
			targetStage=MapPanel.STAGE_NUM;
		}
		
		
		if(targetStage<1||targetStage>stageNum){
			
			return;	
		}
		
		
		if(!stages[targetStage-1].gameObject.active){
			stages[targetStage-1].gameObject.active=true;
		}
		
		// The scroll offset is the stage's height scaled by the content wrapper, clamped to
		// 0..yOffMax. A stage at y 12000 with scale 1 moves the panel to y -12000.
		float yOff=stages[targetStage-1].transform.localPosition.y*contentWrapperObj.transform.localScale.y;
		if(yOff<0){
			yOff=0;
		}
		if(yOff>yOffMax){
			yOff=yOffMax;
		}
		
		transform.localPosition=new Vector3(transform.localPosition.x,-yOff,transform.localPosition.z);
		// The clip window moves up by the same amount the panel moves down, so the visible region
		// stays fixed on screen.
		_dragPannel.clipRange=new Vector4(_dragPannel.clipRange.x,yOff,_dragPannel.clipRange.z,_dragPannel.clipRange.w);
	
		UpdateCloudMusk();
		
		UpdateStageVisibility();
		
	}
	
	
	
	public void UpdateAllStageStatus(){
		
		// UpdateStageStatus rejects stage 0, so this loop refreshes stages 1..STAGE_NUM.
		for(int stage=0;stage<=MapPanel.STAGE_NUM;stage++){
		UpdateStageStatus(stage);
		}
	}
	
	public void UpdateStageStatus(int stage){
			if(stage<1 || stage>STAGE_NUM){
				return;	
			}
		
			StageClickScript stageClickScript=(stages[stage-1].GetComponent(typeof(StageClickScript)) as StageClickScript);
		stageClickScript.UpdateStatus();
		
		
		UpdateCloudMusk();
		
	}
	
	public void UpdateCloudMusk(){
	
		// The cutoff is stages[createStage], which is stage number createStage+1, and the clamp to
		// STAGE_NUM-1 keeps that index inside the array. Clouds whose y minus CLOUD_GAP lies below
		// that stage are hidden, and the rest stay opaque.
		int createStage=StageManager.HighestStage+1;
		if(createStage<1){
			createStage=1;	
		}
		if(createStage>MapPanel.STAGE_NUM-1){
			
			createStage=MapPanel.STAGE_NUM-1;
		}
		for(int i=1;i<=CLOUD_NUM;i++){
			if(muskClouds[i].transform.localPosition.y-CLOUD_GAP<stages[createStage].transform.localPosition.y){
				muskClouds[i].alpha=0;
			}else{
				muskClouds[i].alpha=1;
			}
	
		}
		
		
	}
	
	
	
	
}
