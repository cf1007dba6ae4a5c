using UnityEngine;

public class StageTargetGatherObj : MonoBehaviour {

	public GameObject gatherObj ;
	public GameObject bossObj ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowBoss() {
		gatherObj.active = false ;
		bossObj.active = true ;
	}

	public void ShowGather() {
		gatherObj.active = true ;
		bossObj.active = false ;
	}
}
