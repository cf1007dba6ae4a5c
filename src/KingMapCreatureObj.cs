using UnityEngine;

public class KingMapCreatureObj : MonoBehaviour {
	
	public GameObject mapObj;
	public float SLOW_FACTOR=3f;
	
	private Vector3 orgPos;
	
	// Use this for initialization
	void Start () {
		orgPos=this.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.localPosition=new Vector3(orgPos.x,orgPos.y+mapObj.transform.localPosition.y/SLOW_FACTOR,orgPos.z);

	}
}
