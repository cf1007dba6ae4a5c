/*
 * Spawns crabs on every birthStageGap-th stage of the map, starting from a random stage, and keeps
 * the spawner as a static instance set in Start.
 */
using UnityEngine;

public class CrabManager : MonoBehaviour {

	private static CrabManager _instance;
	public GameObject crabPrefab;
	public int birthStageGap=6;
	public int maxSpeed=150;
	public int minSpeed=50;
	public int maxPosOffset=20;
	public float maxSize=1.2f;
	public float minSize=0.8f;
	
	public int maxWaitFrame=160;
	public int minWaitFrame=30;
	
	
	
	// Use this for initialization
	void Start () {
		_instance = this;
		
		// Integer Random.Range excludes its max, so the first stage is 1..birthStageGap-1. With a
		// gap of 6 and a start of 3, crabs sit on stages 3, 9, 15 and so on up to STAGE_NUM.
		for(int i = Random.Range(1,birthStageGap);i<=MapPanel.STAGE_NUM;i+=birthStageGap){
			
			GameObject obj=Instantiate(crabPrefab) as GameObject;
			obj.transform.parent=this.transform;
			float sizeFactor=Random.Range(minSize,maxSize);
			obj.transform.localScale=new Vector3(30*sizeFactor,18*sizeFactor,1);
			
			
			obj.transform.localPosition=transform.parent.FindChild("Stage"+i).transform.localPosition;
			CrabScript crabScript=obj.GetComponent(typeof(CrabScript)) as CrabScript;
			crabScript.InitParams(Random.Range(minSpeed,maxSpeed),i,sizeFactor);
		}
		
		
		
		
		
		
		
		
		
		
		
	}
	
	public static CrabManager GetInstance(){
		return _instance;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
