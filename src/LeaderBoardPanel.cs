/*
 * Fills a scrollable leaderboard. ShowScores adds one prefab row per score to the grid and then
 * hides the loading panel. ClearScores removes the rows and brings the loading panel back. The
 * panel is a singleton assigned in Start, so GetInstance returns null until Start has run.
 */
using UnityEngine;

public class LeaderBoardPanel : MonoBehaviour {
	
	public GameObject ScoreItemPrefab;
	//单例对象
	private static LeaderBoardPanel _instance;
	//ScoreBoard容器对象
	private			 UIGrid			_grid;

	private			 UIPanel		_loadingPanel;
	
	private			 UIDraggablePanel	_dragPanel;
	
	// Use this for initialization
	void Start () {
	
		_instance		= this;
		_grid			= (UIGrid)transform.FindChild("grid").GetComponent(typeof(UIGrid));
		// The loading panel is found under the parent as a sibling, not as a child of this panel.
		_loadingPanel		= (UIPanel)transform.parent.FindChild("Loading-Panel").GetComponent(typeof(UIPanel));
		_dragPanel			= (UIDraggablePanel)transform.GetComponent(typeof(UIDraggablePanel));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static LeaderBoardPanel GetInstance()
	{
		return _instance;
	}
	
	//显示排行榜数据 
	public void ShowScores(UnityEngine.SocialPlatforms.IScore[] scores)
	{
		
		Debug.Log("ShowScores  enter   scores count=");
		GameObject scoreItem;
		UILabel	idLbl,scoreLbl;
		UnityEngine.SocialPlatforms.Impl.Score fbScoreItem;
		// Every element must be the concrete Score type, or this cast throws InvalidCastException.
		foreach (UnityEngine.SocialPlatforms.Impl.Score score in scores)
		{
			fbScoreItem =score;
			//生成一条scoreboard条目
			scoreItem = (GameObject) Instantiate(ScoreItemPrefab);
			scoreItem.transform.parent = _grid.transform;
			// Unit scale is reset after parenting, since assigning a parent keeps the row's world
			// scale.
			scoreItem.transform.localScale = new Vector3(1,1,1);
			
			idLbl 		= (UILabel)scoreItem.transform.FindChild("ID-Label").GetComponent(typeof(UILabel));
			scoreLbl 	= (UILabel)scoreItem.transform.FindChild("Score-Label").GetComponent(typeof(UILabel));
			
			idLbl.text = fbScoreItem.userID;
			scoreLbl.text = fbScoreItem.formattedValue;
		}
		_grid.Reposition();
		// Scale zero hides the loading panel without deactivating it; ClearScores restores scale 1
		// to show it again.
		_loadingPanel.transform.localScale = new Vector3(0,0,0);
		
		return;
	}
	
	//清空排行榜数据
	public void ClearScores()
	{
		GameObject tmp;
		int childCount = _grid.transform.childCount;
		for(int i = 0;i<childCount;++i)
		{
			tmp = _grid.transform.GetChild(i).gameObject;
			Destroy(tmp);
		}
		_loadingPanel.transform.localScale = new Vector3(1,1,1);
	}
	
}
