using UnityEngine;

public class StageDescPanel : MonoBehaviour {

	private static StageDescPanel _instance;

	private UILabel _stageLabel;
	private UILabel _scoreLabel;
	private UISprite[] _stars = new UISprite[3];

	// Use this for initialization
	void Start () {
		_instance = this;

		_stageLabel = transform.FindChild("StageLabel").GetComponent(typeof(UILabel)) as UILabel;
		_scoreLabel = transform.FindChild("ScoreLabel").GetComponent(typeof(UILabel)) as UILabel;
		for ( int i=0;i<3;i++ ) {
			_stars[i] = transform.FindChild("Star" + (i + 1)).GetComponent(typeof(UISprite)) as UISprite;
		}
	}

	public static StageDescPanel GetInstance()
	{
		return _instance;
	}

	//刷新关卡提示窗: 关卡号, 已得星数, 最高分, 好友成绩
	public void PanelPreload()
	{
		int stage = UserManager.GetInstance().Stage;
		int stars = StageManager.StageStars( stage );

		_stageLabel.text = "Stage " + stage;
		_scoreLabel.text = "Best score: " + StageManager.StageScore( stage );
		for ( int i=0;i<3;i++ ) {
			_stars[i].alpha = i < stars ? 1f : 0f;
		}

		FacebookLeaderboardPannel.GetInstance().ConstructScoresLeaderBoard( stage );
	}
}
