/*
 * Opens the Game Center achievements screen when this button is clicked.
 */
using UnityEngine;
//选关地图Achievement按钮事件代码
public class AchievementButton : MonoBehaviour {


	void OnClick()
	{
		GameCenterConnection.GetInstance().ShowAchievements();
	}
}
