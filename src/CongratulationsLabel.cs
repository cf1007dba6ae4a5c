using UnityEngine;

public class CongratulationsLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A scale of zero hides the label until Stage reaches 64.
		if(UserManager.GetInstance().Stage>=64){
			this.transform.localScale =new Vector3(64,64,1);
			
		}else{
			this.transform.localScale =new Vector3(0,0,1);
			
		}
	}
}
