using UnityEngine;

public class PropsButtonScript : MonoBehaviour {

	public int propButtonIndex = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick() {		
		GamePropsPanel.GetInstance().NotifyPropsButtonClicked(propButtonIndex);		
	}
}
