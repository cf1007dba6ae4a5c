using UnityEngine;

public class CurrentStageLabel : MonoBehaviour
{

    UILabel _label;

    // Use this for initialization
    void Start ()
    {
	    _label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Refreshed every frame, so stage changes appear without anyone notifying this label.
        _label.text = "Level " + UserManager.GetInstance().Stage;
	}
}
