using UnityEngine;

public class RefreshRanksButton : MonoBehaviour
{
    #region member
    #endregion
    // Use this for initialization
    void Start()
    {

    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    #region callback handle
    void OnClick()
    {
    }
    #endregion
}
