using UnityEngine;

public class GlobalScoresButtone : MonoBehaviour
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
        GlobalLeaderBoardPanel.GetInstance().ConstructLeaderBoard();
        UIManager.GetInstance().ShowView(9);     
    }
    #endregion
}
