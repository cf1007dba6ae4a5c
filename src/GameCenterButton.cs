using UnityEngine;
//选关地图GameCenter按钮事件代码
public class GameCenterButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Hands the click to the shared Game Center connection to show the leaderboard.
		GameCenterConnection.GetInstance().ShowLeaderboard();
	}
}
