using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{
	public const int VIEW_ID_GAMEBOARD = 2;
	public const int VIEW_ID_ABOUT = 3;
	public const int VIEW_ID_BOOST = 4;

	public class UIView
	{
		public const int VIEW_STAGE = 13;
	}

	//screen roots by view id: 1 map, 2 board, 3 about, 4 boost, 5 shop, 9 global scores, 10 more apps, 11 game over scores, 13 map with stage view
	public GameObject[] viewRoots;
	public Camera uiCamera;

	private static UIManager _instance;
	private int _currentView = 0;
	private bool _tweenToNextStageFlag = false;
	private bool _newGameFlag = false;

	public static UIManager GetInstance()
	{
		return _instance;
	}

	public bool TweenToNextStageFlag
	{
		get
		{
			return _tweenToNextStageFlag;
		}
		set
		{
			_tweenToNextStageFlag = value;
		}
	}

	public bool NewGameFlag
	{
		get
		{
			return _newGameFlag;
		}
		set
		{
			_newGameFlag = value;
		}
	}

	void Start()
	{
		_instance = this;
		StartCoroutine(ShowHomeView());
	}

	//the other screens run their Start first, then the map is shown
	IEnumerator ShowHomeView()
	{
		yield return null;
		ShowView(View.MAIN);
	}

	public Camera GetCamera()
	{
		return uiCamera;
	}

	public int CurrentView()
	{
		return _currentView;
	}

	public void ShowView(int id)
	{
		GameObject root = viewRoots[id];
		for (int i = 0; i < viewRoots.Length; i++)
		{
			if (viewRoots[i] != null && viewRoots[i] != root)
			{
				viewRoots[i].SetActive(false);
			}
		}
		if (root != null)
		{
			root.SetActive(true);
		}
		_currentView = id;

		switch (id)
		{
		case 1:
			MainView.GetInstance().HideStagePassView();
			break;
		case VIEW_ID_GAMEBOARD:
			GameView.GetInstance().Stage = UserManager.GetInstance().Stage;
			GameEngine.GetInstance().GameStart();
			MusicManager.GetInstance().PlayBGM(MusicManager.BGM_CLIP_BG, 100);
			break;
		case UIView.VIEW_STAGE:
			MainView.GetInstance().ShowStageView();
			break;
		}
	}

	public void CheckUserNotify()
	{
		if (DailyBonusManager.GetInstance().HaveBonusItemCanCheck())
		{
			MessageWindow.GetInstance().ShowDailyBonusWindow();
		}
		else if (!LimitTimeProductManager.GetInstance().OfferNotifyed && LimitTimeProductManager.GetInstance().IsOfferEnable())
		{
			MessageWindow.GetInstance().ShowLimitOfferWindow();
		}
	}
}
