using UnityEngine;

public class BubbleManager : MonoBehaviour
{
	public GameObject baseBubbleObj;
	
	private static BubbleManager _instance = null;
	
    #region getter && setter

    public static BubbleManager GetInstance()
    {
        return _instance;
    }

    #endregion
    #region unity interface
    // Use this for initialization

	void Start()
	{	
		_instance = this;
	}

	// Update is called once per frame
	void Update()
	{

	}

	#endregion
}
