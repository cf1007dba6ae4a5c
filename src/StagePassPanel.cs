using UnityEngine;

public class StagePassPanel : MonoBehaviour {

	private const int REWARD_BULLETS_PER_STAR = 3;

	private static StagePassPanel _instance;

	public GameObject starScaleInPrefab;
	public GameObject rewardCoinsBulletPrefab;

	private UILabel _stageLabel;
	private UILabel _scoreLabel;
	private UILabel _coinsLabel;
	private UISprite[] _stars = new UISprite[3];

	private int _starNum;
	private int _starShown;
	private int _rewardCoins;

	// Use this for initialization
	void Start () {
		_instance = this;

		_stageLabel = transform.FindChild("StageLabel").GetComponent(typeof(UILabel)) as UILabel;
		_scoreLabel = transform.FindChild("ScoreLabel").GetComponent(typeof(UILabel)) as UILabel;
		_coinsLabel = transform.FindChild("CoinsLabel").GetComponent(typeof(UILabel)) as UILabel;
		for ( int i=0;i<3;i++ ) {
			_stars[i] = transform.FindChild("Star" + (i + 1)).GetComponent(typeof(UISprite)) as UISprite;
		}
	}

	public static StagePassPanel GetInstance()
	{
		return _instance;
	}

	//过关界面: 记录星数, 成绩, 解锁下一关, 然后星星逐个出现, 再飞金币奖励
	public void PanelPreload()
	{
		int stage = UserManager.GetInstance().Stage;
		int score = GameView.GetInstance().Score;

		_starNum = GameTopBannerView.GetInstance().GetStageStars();
		if ( _starNum < 1 ) {
			_starNum = 1;
		}

		StageManager.SetStageStars( stage, _starNum );
		StageManager.SetStageScore( stage, score );
		StageManager.SetStageLocked( stage + 1, false );
		FacebookLeaderboardPannel.GetInstance().ConstructScoresLeaderBoard( stage );

		_stageLabel.text = "Stage " + stage;
		_scoreLabel.text = score.ToString();
		_rewardCoins = 0;
		_coinsLabel.text = "+0";
		for ( int i=0;i<3;i++ ) {
			_stars[i].alpha = 0;
		}

		_starShown = 0;
		ShowNextStar();
	}

	private void ShowNextStar()
	{
		UISprite star = _stars[_starShown];
		GameObject effect = Instantiate(starScaleInPrefab) as GameObject;
		effect.transform.parent = star.transform.parent;
		effect.transform.localPosition = star.transform.localPosition;
		effect.transform.localScale = star.transform.localScale * 3f;
		StarScaleInEffect script = effect.GetComponent(typeof(StarScaleInEffect)) as StarScaleInEffect;
		script.TargetScale = star.transform.localScale;
	}

	public void StageStarScaleFinish()
	{
		_stars[_starShown].alpha = 1;
		_starShown ++;

		if ( _starShown < _starNum ) {
			ShowNextStar();
			return;
		}

		for ( int i=0;i<_starNum*REWARD_BULLETS_PER_STAR;i++ ) {
			GameObject bullet = Instantiate(rewardCoinsBulletPrefab) as GameObject;
			bullet.transform.parent = transform;
			bullet.transform.localPosition = _stars[i % _starNum].transform.localPosition;
			bullet.transform.localScale = new Vector3(1, 1, 1);
			JMRewardCoinsBullet script = bullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet;
			script.SetDelayFrames( i + 1 );
			script.SetTargetObj( _coinsLabel.gameObject );
		}
	}

	public void AddRewardCoins( int coins )
	{
		_rewardCoins += coins;
		_coinsLabel.text = "+" + _rewardCoins;
	}
}
