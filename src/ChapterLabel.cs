using UnityEngine;

public class ChapterLabel : MonoBehaviour {
	private UILabel _label;
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		// Same chapter formula as ChapterIcon; change both together.
		int chapter=(UserManager.GetInstance().Stage+2)/8;
		_label.text="Chapter "+chapter+"\nComplete!";
		
		
	}
}
