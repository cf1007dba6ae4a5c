using UnityEngine;

public class CurrentLivesLabel : MonoBehaviour {
	
	public bool magicFlag = false;
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(magicFlag)
		{
			_label.text = "x"+LifeManager.GetInstance().MaxLives;	
		}
		else
		{
			_label.text = ""+LifeManager.GetInstance().CurrentLives;	
		}		
	}
}
