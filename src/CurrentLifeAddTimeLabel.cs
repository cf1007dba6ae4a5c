using UnityEngine;

public class CurrentLifeAddTimeLabel : MonoBehaviour {
	
	public bool magicFlag = false;
		
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		// magicFlag picks the Ex text source. The label is refreshed every frame to follow the
		// elapsed time.
		if( magicFlag )
		{
			_label.text = LifeManager.GetInstance().GetTimeSinceLastGameEx();
		}
		else
		{
			_label.text = LifeManager.GetInstance().GetTimeSinceLastGame();
		}
		
	}
}
