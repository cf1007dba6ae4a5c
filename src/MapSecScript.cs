using UnityEngine;

public class MapSecScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	#region callback handle

    void OnPress(bool press)
    {
        if ( !press )
        {
            // This runs only on release, so stage visibility refreshes once per press.
            MapPanel.GetInstance().UpdateStageVisibility();
        }
    }

	#endregion
}
