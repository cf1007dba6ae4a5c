using UnityEngine;

public class ComboLabel : MonoBehaviour
{
	private UILabel _label;

	// Use this for initialization
	void Start ()
	{
		_label = transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Rebuilt every frame from localized string 41 followed by the current combo count.
        _label.text = LangManager.GetInstance().GetString(41) + ComboManager.GetInstance().GetCombo();

	}
}
