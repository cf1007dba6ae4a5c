using UnityEngine;

public class CornsLabel : MonoBehaviour
{

    public bool diamondFlag = false;

    UILabel _label;

    // Use this for initialization
    void Start ()
    {
	    _label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (diamondFlag)
        {
            _label.text = UserManager.GetInstance().Diamonds.ToString();
        }
        else
        {
            _label.text = UserManager.GetInstance().Corns.ToString();
        }
	}
}
