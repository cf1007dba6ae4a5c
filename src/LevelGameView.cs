/*
 * Drives the in-game screens and the score state. GameView is a scene singleton that slides or
 * scales its UI panels with iTween. Each animation names its next step through a method-name
 * "oncomplete" callback, so a time-up, game-over, stage-clear, pause or resume is a chain of these
 * methods that ends in GameEngine or UIManager calls. GameView holds the running stage, target and
 * score that the label components poll every frame. The smaller label classes each rewrite one
 * UILabel per frame from GameView, UserManager, StageManager or ComboManager.
 */
using System;
using UnityEngine;


public class GameView:MonoBehaviour
{
	/// <summary>
	/// Frames counted after OnTimeupFadeInCompleteEx before the time-up result runs; Update fires
	/// it on frame 61.
	/// </summary>
	private  const int	TIME_UP_LAST_FRAMES=60;

	public UIPanel	_gameoverPanel;
	public UIPanel	_nextStagePanel;
	public UIPanel	_completeLevelPanel;
	
	/// <summary>
	/// Set in Start, so GetInstance returns null until this component has started.
	/// </summary>
	static GameView _instance;
	
	private  UIPanel							_timeupPanel;
	private  Vector3							_timeupPanelOrigPosition;
	private  UIPanel							_gameOverPanel;	
	private  UIPanel							_newScorePanel;
	private  UIPanel							_pausePanel;
	/// <summary>
	/// Never read in this class.
	/// </summary>
	private  Vector3							_stagePanelPos=new Vector3(-55.0f,426.0f,-1.0f);

	private  UILabel							_scoreLabel;
	private  NumberLabel						_scoreScript;

	/// <summary>
	/// Set by OnTimeupFadeInCompleteEx and cleared by OnTimeupFadeInComplete, so the time-up
	/// handler runs once per start.
	/// </summary>
	private	bool								timeupStart;
	private	int									timeupFrameCount;
	/// <summary>
	/// Guards the pause panel flow: GamePause sets it, and RestartLevel, NewGame and GameResume do
	/// nothing unless it is set.
	/// </summary>
	private	bool								_pause=false;
	
	private	int									_stage;
	private	int									_target;
	private	int									_score;

	public  float								tweenInTime=2.0f;
	public  float								tweenOutTime=1.0f;
	
	
	
	/// <summary>
	/// Near-zero scale used as the "hidden" size for scale-out tweens.
	/// </summary>
	Vector3	scaleToAmt=new Vector3(0.001f,0.001f,0.001f);
	

	//-----------------------------------------------------------------------
	// singleton
	private void Start()
	{
		_instance=this;
		_pause=false;
	}

	void Update()
	{
	
		if (timeupStart)
		{
			
			timeupFrameCount++;

			// Uses > rather than >=, so with a limit of 60 the handler runs on the 61st counted
			// frame.
			if (timeupFrameCount>TIME_UP_LAST_FRAMES)
				OnTimeupFadeInComplete();
		}
	}
		
	
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
		}
		else
		{
		}
	}
	
	private void OnApplicationFocus(bool lose)
	{
	}
	
	public static	GameView GetInstance()
	{
		return _instance;
	}
	
	public void	TimeUp()
	{		
		Debug.Log("TimeUp  enter");
		
		// iTween calls OnGameOverScaleInComplete by name on this gameObject, so renaming any
		// callback method breaks its chain.
		iTween.ScaleTo(_gameOverPanel.gameObject,iTween.Hash("islocal",true,"scale",new Vector3(1.0f,1.0f,1.0f),"time",tweenInTime,"oncomplete","OnGameOverScaleInComplete","oncompletetarget",gameObject));

		
	}
	
	public void	OnGameOverScaleInComplete()
	{
		Debug.Log("OnGameOverScaleInComplete  enter");
		
		// Second half of the time-up chain: shrink the panel, then leave the game.
		iTween.ScaleTo(_gameOverPanel.gameObject,iTween.Hash("islocal",true,"scale",scaleToAmt,"time",tweenOutTime,"oncomplete","OnGameOverScaleOutComplete","oncompletetarget",gameObject));
	}
	

	public void	OnGameOverScaleOutComplete()
	{
		Debug.Log("OnGameOverScaleOutComplete  enter");
				
		// Destroys the engine before switching to the main view.
		GameEngine.GetInstance().GameDestroy();
		UIManager.GetInstance().ShowView(View.MAIN);
	}
	
	
	
	public void	OnTimeupFadeInCompleteEx()
	{
		 timeupStart=true;
		timeupFrameCount=0;
	}
	

	
	
	public void	StageLose()
	{
		MessageWindow.GetInstance().ShowOutMovesWindow();
		GirlManager.GetInstance().GameLose();
	}
	
	/// <summary>
	/// Returns unless the game view is current, which stops a repeated victory from running the
	/// steps below twice.
	/// </summary>
	public void	StageVictory()
	{
		if (UIManager.GetInstance().CurrentView()!=View.GAME)
			return;
		
		// Order matters: destroy the game, preload the pass panel, switch to main, then swap the
		// stage view for the stage-pass view.
		GameEngine.GetInstance().GameDestroy();
		
		StagePassPanel.GetInstance().PanelPreload();
		
		UIManager.GetInstance().ShowView(View.MAIN);
		MainView.GetInstance().HideStageView();
		MainView.GetInstance().ShowStagePassView();
		
		AdBannerManager.GetInstance().ShowInterstitialAD();
		
		
		// Records the highest stage, grants a life, logs the level finish, then marks the
		// following stage on the map, for example stage 7 finished updates stage 8.
		StageManager.HighestStage=UserManager.GetInstance().Stage;
		
		LifeManager.GetInstance().AddLife();
		
		
		Umeng.GA.FinishLevel("Level "+UserManager.GetInstance().Stage);
		
		
		MapPanel.GetInstance().UpdateStageStatus(UserManager.GetInstance().Stage+1);
	}
	

	
	/// <summary>
	/// Advances StageManager before the completion panel shrinks; its callback then calls
	/// GameEngine.GameClear.
	/// </summary>
	public void	OnCompleteLevelFadeInComplete()
	{
			
		StageManager.GetInstance().GotoNextStage();
		
		iTween.ScaleTo(_completeLevelPanel.gameObject,iTween.Hash("islocal",true,"scale",scaleToAmt,"time",tweenOutTime,"oncomplete","OnCompleteLevelFadeOutComplete","oncompletetarget",gameObject));
	
	}
	
		
	/// <summary>
	/// Works like NotifyGameClearFinish but shows the game view first and neither destroys the game
	/// nor checks the stage.
	/// </summary>
	public void NotifyGameClearFinishExt()
	{
		UIManager.GetInstance().ShowView(View.GAME);
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		_nextStagePanel.transform.localPosition=new Vector3(0.0f,0.0f,-2.0f);
		
		iTween.ScaleTo(_nextStagePanel.gameObject,iTween.Hash("islocal",true,"scale",new Vector3(1.0f,1.0f,1.0f),"time",tweenInTime,"oncomplete","OnNextStagePanelFadeInComplete","oncompletetarget",gameObject));

	}
	
	public void	NotifyGameClearFinish()
	{
		
		Debug.Log("NotifyGameClearFinish   stage="+UserManager.GetInstance().Stage);
		// Every eighth stage counted from 1 (stages 1, 9, 17 and so on) goes to the level-select
		// view and skips the next-stage panel.
		if (UserManager.GetInstance().Stage%8==1)
		{
			GameEngine.GetInstance().GameDestroy();	
			UIManager.GetInstance().ShowView(View.STAGE_COMPLETE_LEVELSELECT);
			return;
		}
		
		GameEngine.GetInstance().GameDestroy();	
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		// z of -2 places the panel in front of the board before it scales in from its current
		// size.
		_nextStagePanel.transform.localPosition=new Vector3(0.0f,0.0f,-2.0f);
		
		iTween.ScaleTo(_nextStagePanel.gameObject,iTween.Hash("islocal",true,"scale",new Vector3(1.0f,1.0f,1.0f),"time",tweenInTime,"oncomplete","OnNextStagePanelFadeInComplete","oncompletetarget",gameObject));

	}
	
	
		
	public void	OnCompleteLevelFadeOutComplete()
	{
		GameEngine.GetInstance().GameClear();
	}
	
	/// <summary>
	/// Runs from Update once the time-up frame count passes its limit.
	/// </summary>
	public void	OnTimeupFadeInComplete()
	{
		timeupStart=false;
		
		GameEngine.GetInstance().GameDestroy();
		
		// The time-up panel slides off to x = -768 while one of three results is chosen below.
		iTween.MoveTo(_timeupPanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",2,"oncomplete","OnTimeupFadeOutComplete","oncompletetarget",gameObject));
		
		// When the target is met, nothing more happens here.
		if (_score>=_target)
		{
			
		}
		else if (_score>=UserManager.GetInstance().GetHighScore())
		{
			UserManager.GetInstance().SetNewHighScore(_score);
			iTween.MoveTo(_newScorePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0.0f,0.0f,-2.0f),"time",2,"oncomplete","OnNewScorePanelFadeInComplete","oncompletetarget",gameObject));
		}
		else
		{
			iTween.MoveTo(_gameOverPanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0.0f,0.0f,-2.0f),"time",2));
		}
	}
	
	public void	OnGameOverPanelFadeOutComplete()
	{
		GameEngine.GetInstance().GameStart();
	}
	
	public void	OnGameOverPanelFadeInComplete()
	{
		
	}
	

	
	public	void OnTimeupFadeOutComplete()
	{
	}

	
	public	void OnNextStagePanelFadeInComplete()
	{
		NextStage();
	}
	
	/// <summary>
	/// Last step of the next-stage chain: the panel has shrunk, so the stage counter advances and
	/// the engine starts.
	/// </summary>
	public	void OnNextStagePanelFadeOutComplete()
	{
		_stage++;
		GameEngine.GetInstance().GameStart();
	}
	
	
	public	void FirstStage()
	{
		
	}
		
	public	void NextStage()
	{
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_STAGE_COMPLETE,100,2);

		// Shrinks to 0.2 rather than zero; the callback advances the stage.
		iTween.ScaleTo(_nextStagePanel.gameObject,iTween.Hash("islocal",true,"scale",new Vector3(0.2f,0.2f,0.2f),"time",tweenOutTime,"oncomplete","OnNextStagePanelFadeOutComplete","oncompletetarget",gameObject));

	}

	public	void GamePause()
	{
		// Three guards: no pause outside play time, twice in a row, or while the engine is already
		// paused.
		if (!GameEngine.GetInstance().GameTimePlaying())
			return;
		if (_pause)
			return;
		
		if (GameEngine.GetInstance().IsGamePause())
			return;
		
		GameEngine.GetInstance().GamePause();
		
		_pause=true;
		
		
		iTween.MoveTo(_pausePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0.0f,0.0f,-2.0f),"time",1));
	}
	
	
	public	void	RestartLevel()
	{
		if (!_pause)
			return;
		
		_pause=false;	
		// Slides the pause panel off to x = -768, destroys the game and reshows the game view.
		iTween.MoveTo(_pausePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",1));
		
		GameEngine.GetInstance().GameDestroy();
		UIManager.GetInstance().ShowView(View.GAME);
	}
	
	public	void	NewGame()
	{
		if (!_pause)
			return;
		
		_pause=false;	
		// Unlike RestartLevel, this reruns GameStart, which resets the stage to 0 and score to 0.
		iTween.MoveTo(_pausePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",1));
		
		GameEngine.GetInstance().GameDestroy();	
		this.GameStart();
	}
	
	public	void	OnPausePanelFadeOutCompleteForNewGame()
	{
		
	}
	
	public	void GameResume()
	{
		// _pause stays set until the slide-out finishes, so the engine resumes only once the panel
		// is off-screen.
		if (!_pause)
			return;
	
		iTween.MoveTo(_pausePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",1,"oncomplete","OnPausePanelFadeOutComplete","oncompletetarget",gameObject));

	}
	
	public	void OnPausePanelFadeOutComplete()
	{
		GameEngine.GetInstance().GameResume();	
		_pause=false;	
	}
		
	public	void	GameStartFromRecord()
	{
		// Only the stage is set; the score and engine are left as they were.
		_stage=1;
		StageManager.GetInstance().GotoStage(1);		
		
	}
	
	
	public	void	GameStartFromStage(int stage)
	{
		_stage=stage;
		_score=0;
				
		StageManager.GetInstance().GotoStage(stage);
		
		// Starts the engine directly, with no next-stage panel animation.
		GameEngine.GetInstance().GameStart();
		
	}
	
	public	void	GameStart()
	{
		Debug.Log("GameStart   enter");
		
		// With _stage at 0 the panel shows stage 1; OnNextStagePanelFadeOutComplete raises _stage
		// to 1 before GameEngine.GameStart.
		_stage=0;
		_score=0;
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		_nextStagePanel.transform.localPosition=new Vector3(0.0f,0.0f,-2.0f);
		
		
		iTween.ScaleTo(_nextStagePanel.gameObject,iTween.Hash("islocal",true,"scale",new Vector3(1.0f,1.0f,1.0f),"time",tweenInTime,"oncomplete","OnNextStagePanelFadeInComplete","oncompletetarget",gameObject));
	}
	
	public	void Replay()
	{
		this.GameStart();
	}
	
	

	
	public	void BackMainMenuEx()
	{
		// Clears the pause state without resuming the engine; PauseBackButton1 destroys the game
		// before calling this.
		iTween.MoveTo(_pausePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",2));
		_pause=false;
		
		UIManager.GetInstance().ShowView(View.MAIN);
		
	}
	
	
	public	void BackMainMenu()
	{
		// Slides the game-over panel off to the right (x = 768) while switching to the main view.
		iTween.MoveTo(_gameOverPanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(768.0f,0.0f,0.0f),"time",2));
		
		UIManager.GetInstance().ShowView(View.MAIN);
		
	}
	
	public void	NewScoreInputComplete(string name)
	{
		UserManager.GetInstance().SetUserName(name);
		
		// The new-score panel slides out and the game-over panel slides in at the same time.
		iTween.MoveTo(_newScorePanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(-768.0f,0.0f,0.0f),"time",2,"oncomplete","OnNewScorePanelFadeInComplete","oncompletetarget",gameObject));
		iTween.MoveTo(_gameOverPanel.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0.0f,0.0f,-2.0f),"time",2));
	}
	
	
	public int	Stage
	{
		get
		{
			return _stage;
		}
		set
		{
			_stage=value;
		}
	}
	
	public int	Target
	{
		get
		{
			return _target;
		}
		set
		{
			_target=value;
		}
	}
	
	public int	Score
	{
		get
		{
			return _score;
		}
		
		set
		{
			_score=value;
		}
	}
	
	
	
	
	public	void	AddScoreByCombo(int v)
	{
		// Zero and negative values show no text and add no score.
		if (v<=0)
			return;
		
		FloatingTextManager.GetInstance().DisplayTextAt(transform,280.0f,280.0f,"+"+v.ToString());

		// Praise tiers are tested highest first; for example v = 150 fails > 300 and > 200, passes
		// > 120 and shows "Great!".
		if (v>300)
			FloatingTextManager.GetInstance().DisplayTextAt(transform,220.0f,200.0f,"Wowooooo!",1.5f,0.2f);
		else if (v>200)
			FloatingTextManager.GetInstance().DisplayTextAt(transform,220.0f,200.0f,"Excelent!",1.5f,0.2f);
		else if (v>120)
			FloatingTextManager.GetInstance().DisplayTextAt(transform,220.0f,200.0f,"Great!",1.5f,0.2f);
		else if (v>80)
			FloatingTextManager.GetInstance().DisplayTextAt(transform,220.0f,200.0f,"Good!",1.5f,0.2f);
		
		AddScore(v);
	}
	
	/// <summary>
	/// Overwrites the score; AddScore adds to it instead.
	/// </summary>
	public	void	UpdateScoreTo(int c)
	{
		_score=c;
	}
	
	public	void	AddScore(int v)
	{
		_score+=v;
	}
		

}

/// <summary>
/// Shows the current combo count from ComboManager, refreshed every frame.
/// </summary>
public class GameViewComboLabel : MonoBehaviour
{
	private	UILabel	_label;
		
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text="Combo "+ComboManager.GetInstance().GetCombo().ToString();
	}
}

/// <summary>
/// Shows the upcoming level (GameView.Stage + 1) and hides the sibling "LevelComplete-Label" when
/// that is level 1, that is when Stage is 0.
/// </summary>
public class GameViewNextStageLabel : MonoBehaviour
{
	private	UILabel	_label;
	private UILabel _stageCompleteLabel;
	
	
	void Start()
	{
		_label=transform.GetComponent(typeof(UILabel)) as UILabel;
		// Expects a sibling named "LevelComplete-Label" under the same parent.
		_stageCompleteLabel=transform.parent.FindChild("LevelComplete-Label").GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text="Level "+(GameView.GetInstance().Stage+1).ToString();
		if (_label.text.Equals("Level 1"))
			_stageCompleteLabel.alpha=0.0f;
		else
			_stageCompleteLabel.alpha=1.0f;
	}
}



public class GameViewNextTargetLabel : MonoBehaviour
{
	private	UILabel	_label;
	
	void Start()
	{
		_label=transform.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{		
	}
}

/// <summary>
/// Rewrites the label with GameView's raw score every frame.
/// </summary>
public class GameViewScoreLabel : MonoBehaviour
{
	private	UILabel	_label;
		
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text=string.Empty+GameView.GetInstance().Score.ToString();
	}
}

/// <summary>
/// Shows UserManager's stage as "Level N", over two lines when towLineFlag is set; onlyNumFlag
/// overrides both forms with the bare number.
/// </summary>
public class GameViewStageLabel : MonoBehaviour
{
	private	UILabel	_label;
	
	
	public	bool	towLineFlag;
	public	bool	onlyNumFlag;
	
		
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		
		if (towLineFlag)
			_label.text="Level\n"+UserManager.GetInstance().Stage.ToString();
		else
			_label.text="Level "+UserManager.GetInstance().Stage.ToString();   
		
		if (onlyNumFlag)
			_label.text=UserManager.GetInstance().Stage.ToString();
	}
}

public class GameViewTargetLabel : MonoBehaviour
{
	private	UILabel	_label;
	
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text="Target "+GameView.GetInstance().Target.ToString();
	}
}

/// <summary>
/// Shows StageManager.FullScore, not GameView.Target as GameViewTargetLabel does.
/// </summary>
public class GameViewTargetScoreLabel : MonoBehaviour
{
	private	UILabel	_label;
	
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		_label.text="Target score: "+StageManager.GetInstance().FullScore.ToString();
	}
}
