using UnityEngine;

public class StageDescribeCloseButton : MonoBehaviour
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
        MusicManager.GetInstance().PlayButtonClickSound();
		MainView.GetInstance().HideStageView();
        FacebookLeaderboardPannel.GetInstance().HideWindow();
	}
	#endregion
}
