/*
 * Holds the currently loaded stage as a lazily created singleton: the background cell grid, the
 * stage mode, the move budget and per-mode goal counters. Loading (constructor, GotoStage,
 * GotoNextStage, ReInitStageData) pulls the grid, mode, moves and board size from StageData,
 * writes the size back into GameEngine, then GetStageParams resets counters and reads the targets
 * for that mode. During play, AddGatherTypeN and AddGatherType update counters, test CheckVictory
 * and CheckLose, and refresh banner and score views; CaculateScores and GetStarsFillAmount turn
 * the counters into a score and three star fills. Running out of moves is reported late: CheckLose
 * arms a flag and Update confirms through CheckLoseDo after 26 calls. Static members keep
 * per-stage score, stars, lock state and highest stage in PlayerPrefs, and the Background* methods
 * read and write single grid cells, ignoring coordinates outside the current rows and columns.
 */
using System;
using UnityEngine;


public class StageManager  {
	/// <summary>
	/// Stage mode values compared against _stageMode, which StageData fills on every load;
	/// GetStageParams and CheckVictory switch on them.
	/// </summary>
	public const int STAGE_MODE_SCORE = 1;
	public const int STAGE_MODE_MUD_CLEAR = 2;
	public const int STAGE_MODE_GATHER = 3;
	public const int STAGE_MODE_DIAMOND = 4;
	public const int STAGE_MODE_MUSHROOM = 5;
	public const int STAGE_MODE_RESCUE = 6;
	public const int STAGE_MODE_ENEMY = 7;
	public const int STAGE_MODE_RESCUE_FROM_MUD = 8;
	public const int STAGE_MODE_COLOR_SQE = 9;
	public const int STAGE_MODE_EGG = 10;
	public const int STAGE_MODE_FLOWER = 11;
	public const int STAGE_MODE_PIG = 12;
	public const int STAGE_MODE_BOSS = 13;

	/// <summary>
	/// Length of both color sequence arrays and the bound tested by GetColorSeq and
	/// GetColorSeqCubeType.
	/// </summary>
	private const int MAX_COLOR_SEQ_COUNT = 7;

	/// <summary>
	/// PlayerPrefs keys; the per-stage ones get the stage number appended, so stage 12's score is
	/// stored under "StarScoreRecord12".
	/// </summary>
	private const string HIGHEST_STAGE_RECORD_PREFIX = "HighestStageRecord";
	private const string LOCK_RECORD_PREFIX = "StageLockRecord";
	private const string STAR_RECORD_PREFIX = "StarLockRecord";
	private const string SCORE_RECORD_PREFIX = "StarScoreRecord";
	private const string FIRST_60_STAGES_COMPLETE = "First80StagesComplete";
	/// <summary>
	/// Public so other code can use the same PlayerPrefs key; read once in the constructor with a
	/// default of 1.
	/// </summary>
	public const string FIRST_LAUNCH_RECORD_PREFIX = "FirstLaunchRecordPrefix";

	/// <summary>
	/// Number of Update calls a pending lose check waits before CheckLoseDo runs; with the strict
	/// greater-than test it fires on the 26th call.
	/// </summary>
	private const int CHECK_LOSE_DELAY_FRAME = 25;

	private static StageManager _instance =null;
	/// <summary>
	/// Local copies of the board size; every cell accessor bounds-checks against these, and each
	/// stage load refreshes them from StageData.
	/// </summary>
	private int row;
	private int colum;
	private int _cubeTypeCount;

	private int _currentStage;
	/// <summary>
	/// Background grid indexed [row, column], allocated once at 80 by 10 and refilled by reference
	/// on each load; cells past the current row and colum are not reached by the accessors, which
	/// test against those sizes.
	/// </summary>
	private int[,] _stageData;
	
	private int wallNum;
	private int _stageMode = STAGE_MODE_SCORE;
	/// <summary>
	/// Moves left; _stageOrigMoves keeps the count at load time and is what TargetMoves returns.
	/// Both negative marks a stage that CheckLose and CheckLoseDo never end by moves.
	/// </summary>
	private int _stageMoves;
	private int _stageOrigMoves;

	private int  _fullScore;
	private int  _targetScore;

	private int  _colorSeqCount;
	private int 	_targetColorSeqCount;
	/// <summary>
	/// Allocated only in the color sequence branch of GetStageParams, so it stays null until a
	/// color sequence stage has loaded.
	/// </summary>
	public   int	[]_colorSeq;
	private int	[]_colorSeqCubeType;

	/// <summary>
	/// Collected counts and goals for the four gather slots; slot i pairs with the block type that
	/// GetGatherType(i) returns. GetStageParams zeroes all of them on every load.
	/// </summary>
	private int _gatherNum1;
	private int _gatherNum2;
	private int _gatherNum3;
	private int _gatherNum4;

	private int _gatherTarget1;
	private int _gatherTarget2;
	private int _gatherTarget3;
	private int _gatherTarget4;

	/// <summary>
	/// A slot is enabled only in gather mode and only when its target is above zero; disabled slots
	/// are skipped by the victory tests and by CaculateScores.
	/// </summary>
	private bool _gatherTarget1Enabel;
	private bool _gatherTarget2Enabel;
	private bool _gatherTarget3Enabel;
	private bool _gatherTarget4Enabel;

	private int _diamondNum;
	private int _targetDiamondNum;

	private int _mushroomNum;
	private int _targetMushroomNum;

	private int _targetEnemyNum;
	
	private int _eggNum;
	private int _targetEggNum;

	private int _flowerNum;
	private int _targetFlowerNum;

	private int _pigNum;
	private int _targetPigNum;

	/// <summary>
	/// Unscaled boss goal from StageData; the BossTarget property applies _bossLifePercent to it.
	/// </summary>
	private int _bossTarget;
	private float _bossLifePercent = 1.0f;
	/// <summary>
	/// Matching cubes cleared against the boss, added in AddGatherTypeN when the type equals one of
	/// the three boss cube types.
	/// </summary>
	private int _bossCubeNum;

	private int _bossCubeType1;
	private int _bossCubeType2;
	private int _bossCubeType3;

	private int _rescueNum;
	private int _targetRescueNum;

	private int _rescueCredit1;
	private int _rescueCredit2;
	private int _rescueCredit3;
	private int _rescueCredit4;

	private int firstLaunch = 0;

	/// <summary>
	/// Set by CheckLose when moves reach zero; Update counts calls in checkLoseFrameIndex and
	/// clears the flag when the delay has passed.
	/// </summary>
	private bool 	checkLoseFlag = false;
	private int 	checkLoseFrameIndex = 0;

	/// <summary>
	/// Loads stage 1 at once, so the first GetInstance call needs GameEngine and StageData to
	/// answer.
	/// </summary>
	private StageManager()
	{
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;

		_currentStage = 1;
		_stageData = new int[80, 10];

		// GetStageData fills _stageData in place and sets mode, moves and cube type count through
		// out parameters; its return goes to wallNum.
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, out _stageMode, out _stageMoves, out _cubeTypeCount );

		_stageOrigMoves = _stageMoves;

		// The board size is read again after GetStageData and written into GameEngine too, so the
		// engine and these bounds checks use the same rows and columns.
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();

		// Must come after the load because GetStageParams switches on the _stageMode just written.
		GetStageParams();

		SetToStage( 215 );

		// A missing key reads as 1, so a fresh install counts as a first launch until
		// DisableFirstLaunch stores 0.
		firstLaunch = PlayerPrefs.GetInt( FIRST_LAUNCH_RECORD_PREFIX, 1 );
	}

	public int cubeTypeCount
	{
		get { return _cubeTypeCount;}
	}

	public int ColorSeqCount
	{
		get
		{
			return _colorSeqCount;
		}

		// Clamps at the target; e.g. with a target of 5, assigning 7 stores 5, so extra sequences
		// never push the count past the goal.
		set
		{

			_colorSeqCount = value;
			if ( _colorSeqCount > _targetColorSeqCount ) {
				_colorSeqCount = _targetColorSeqCount;
			}
		}
	}

	public int CubeTypeCount
	{
		get { return _cubeTypeCount;}
	}

	public int TargetColorSeqCount
	{
		get { return _targetColorSeqCount;}
	}

	/// <summary>
	/// Indices outside 0..6 return 0 instead of throwing.
	/// </summary>
	public int	GetColorSeq( int ti )
	{
		if ( ti < 0 || ti >= MAX_COLOR_SEQ_COUNT ) {
			return 0;
		}
		return _colorSeq[ti];
	}

	public int	GetColorSeqCubeType( int ti )
	{
		if ( ti < 0 || ti >= MAX_COLOR_SEQ_COUNT ) {
			return 0;
		}
		return _colorSeqCubeType[ti];
	}

	/// <summary>
	/// Slots are numbered 1 to 4; any other index reports disabled.
	/// </summary>
	public bool GatherTargetEnable( int i )
	{
		switch( i ) {
		case 1:
			return _gatherTarget1Enabel;
		case 2:
			return _gatherTarget2Enabel;
		case 3:
			return _gatherTarget3Enabel;
		case 4:
			return _gatherTarget4Enabel;
		}
		return false;
	}

	/// <summary>
	/// Goal scaled by BossLifePercent and truncated; e.g. _bossTarget 200 at 0.75 gives 150. All
	/// boss progress math reads this property, so changing the percent moves the goal for every
	/// check after it.
	/// </summary>
	public int	BossTarget
	{
		get{
			return (int)( (float)_bossTarget*BossLifePercent );
		}
	}
			

	/// <summary>
	/// Indices outside 1..4 fall back to the first credit.
	/// </summary>
	public int GetRescueCredit( int ind )
	{
		switch( ind ) {
		case 1:
			return _rescueCredit1;
		case 2:
			return _rescueCredit2;
		case 3:
			return _rescueCredit3;
		case 4:
			return _rescueCredit4;
		}
		return _rescueCredit1;
	}

	public int RescueNum
	{
		get
		{
			return _rescueNum;
		}

		set {
			_rescueNum ++;
		}
	}

	public int TargetRescueNum
	{
		get
		{
			return _targetRescueNum;
		}
	}


	public int PigNum
	{
		get
		{
			return _pigNum;
		}
	}

	public int	PigTarget
	{
		get{
			return _targetPigNum;
		}
	}

	public int FlowerNum
	{
		get
		{
			return _flowerNum;
		}
	}

	public int	FlowerTarget
	{
		get{
			return _targetFlowerNum;
		}
	}

	public int EggNum
	{
		get
		{
			return _eggNum;
		}
	}

	public int	EggTarget
	{
		get{
			return _targetEggNum;
		}
	}


	/// <summary>
	/// Counted live from the engine board, not from a stored counter.
	/// </summary>
	public int EnemyNum
	{
		get
		{
			return GameEngine.GetInstance().CubeEnemyNum();
		}
	}

	/// <summary>
	/// Counts only the three plain mushroom types in the grid; GetCurrentMushroomNum also counts
	/// mushrooms under mud.
	/// </summary>
	public int	MushroomNum
	{
		get {
			int num = 0;

			for ( int i=0;i<row;i++ ) {
				for( int j=0;j<colum;j++ ){
					// normal mushroom
					if ( _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1
						|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2
						) {
						num ++;
					}
				}
			}
			return num;
		}
	}

	public int	TargetMushroomNum
	{
		get{
			return _targetMushroomNum;
		}
	}

	public int	TargetEnemyNum
	{
		get{
			return _targetEnemyNum;
		}
	}

	/// <summary>
	/// Reads the gather types from GameEngine; IsGatherDiamond reads them from StageData.
	/// </summary>
	public bool IsDiamondGather()
	{
		if ( GameEngine.GetInstance().GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( GameEngine.GetInstance().GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( GameEngine.GetInstance().GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( GameEngine.GetInstance().GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		return  false;
	}

	public bool IsDiamondForbiddenBirthInColum(int c)
	{
		return StageData.GetInstance().DiamondForbiddenBirthInColum( c );
	}



	/// <summary>
	/// Returns the counter of the first slot, in order 1 to 4, whose gather type is the diamond, or
	/// 0 when no slot is.
	/// </summary>
	public int DiamondNum
	{
		get
		{
			if ( GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherNum1;
			}
			if ( GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherNum2;
			}
			if ( GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherNum3;
			}
			if ( GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherNum4;
			}
			return 0;
		}
	}

	/// <summary>
	/// Same slot search as DiamondNum, returning that slot's target.
	/// </summary>
	public int TargetDiamondNum
	{
		get
		{
			if ( GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherTarget1;
			}
			if ( GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherTarget2;
			}
			if ( GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherTarget3;
			}
			if ( GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
				return _gatherTarget4;
			}
			return 0;
		}
	}

	public float BossLifePercent
	{
		get{
			return _bossLifePercent;
		}
		set
		{
			_bossLifePercent = value;
		}
	}


	
	public int  StageMode
	{
		get
		{
			return _stageMode;
		}		
	}

	public int TargetMoves
	{
		get{ return _stageOrigMoves; }
	}

	/// <summary>
	/// The setter clamps at zero, so taking a move past the last one leaves 0, which is what
	/// CheckLose tests with &lt;= 0.
	/// </summary>
	public int  StageMoves
	{
		get
		{
			return _stageMoves;
		}

		set
		{
			_stageMoves = value;
			if ( _stageMoves < 0 ) {
				_stageMoves = 0;
			}
		}
	}

	public int  FullScore
	{
		get
		{
			return _fullScore;
		}		
	}

	public int TargetScore
	{
		get
		{
			return _targetScore;
		}
	}

	/// <summary>
	/// Drives the delayed lose check. Once CheckLose arms the flag, each call counts up; after more
	/// than 25 calls the flag is cleared and CheckLoseDo decides. If it says no, for example
	/// because cubes are still moving, nothing retries until CheckLose arms the flag again.
	/// </summary>
	public void Update()
	{
		if ( true == checkLoseFlag ) {
			checkLoseFrameIndex ++;

			if ( checkLoseFrameIndex > CHECK_LOSE_DELAY_FRAME ) {
				checkLoseFlag = false;

				if ( true == CheckLoseDo() ) {
					GameEngine.GetInstance().GameLosePending();
				}
			}
		}
	}

	/// <summary>
	/// Returns a percentage-like score. Boss stages give cleared cubes over BossTarget. Stages
	/// whose four targets sum to zero keep GameView's score. Otherwise each enabled slot adds its
	/// share of the total target, scaled by its progress; once every enabled slot is met the result
	/// is total gathered over total target instead, which can pass 100.
	/// </summary>
	public int CaculateScores()
	{
		int sum = 0;
		int innerSum = 0;
		float val1 = 0;
		float val2 = 0;
		float val3 = 0;
		float val4 = 0;
		// The target sum weights each slot: targets 10 and 20 give weights 1/3 and 2/3. These are
		// float divisions, and when the sum is 0 the check below returns before the weights are
		// used.
		sum = _gatherTarget1 + _gatherTarget2 + _gatherTarget3 + _gatherTarget4;
		innerSum = _gatherNum1 + _gatherNum2 + _gatherNum3 + _gatherNum4;
		val1 = (float)_gatherTarget1 / sum;
		val2 = (float)_gatherTarget2 / sum;
		val3 = (float)_gatherTarget3 / sum;
		val4 = (float)_gatherTarget4 / sum;

		if ( StageMode == StageManager.STAGE_MODE_BOSS ) {
			// Integer division; e.g. 45 cubes against a target of 60 gives 75.
			return _bossCubeNum*100 / BossTarget;
		}
		// a stage with no gather goal keeps the score of its matches
		if ( sum <= 0 ) {
			return GameView.GetInstance().Score;
		}

		// Partial credit is weight times gathered over target. With targets 10 and 20, gathering 5
		// and 20 gives 1/3*5/10 + 2/3 = 0.833, returned as 83 below.
		if ( false == GatherTargetEnable( 1 ) || _gatherTarget1 <= 0) {
			val1 = 0;

		} else if ( _gatherNum1 >= _gatherTarget1 ) {
			val1 = val1;
		} else {
			val1 = val1 * (float)_gatherNum1 / _gatherTarget1;
		}

		if ( false == GatherTargetEnable( 2 ) || _gatherTarget2 <= 0) {
			val2 = 0;
		} else if ( _gatherNum2 >= _gatherTarget2 ) {
			val2 = val2;
		} else {
			val2 = val2 * (float)_gatherNum2 / _gatherTarget2;
		}

		if ( false == GatherTargetEnable( 3 ) || _gatherTarget3 <= 0) {
			val3 = 0;
		} else if ( _gatherNum3 >= _gatherTarget3 ) {
			val3 = val3;
		} else {
			val3 = val3 * (float)_gatherNum3 / _gatherTarget3;
		}

		if ( false == GatherTargetEnable( 4 ) || _gatherTarget4 <= 0) {
			val4 = 0;
		} else if ( _gatherNum4 >= _gatherTarget4 ) {
			val4 = val4;
		} else {
			val4 = val4 * (float)_gatherNum4 / _gatherTarget4;
		}
		// Victory here uses GetGatherNum and GetGatherTarget, which for flower, mushroom, enemy
		// and mud slots come from board counts, while the partial credit above uses the raw
		// _gatherNum fields.
		bool victory = true;
		if ( true == _gatherTarget1Enabel ) {
			if ( GetGatherNum( 1 ) < GetGatherTarget( 1 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget2Enabel ) {
			if ( GetGatherNum( 2 ) < GetGatherTarget( 2 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget3Enabel ) {
			if ( GetGatherNum( 3 ) < GetGatherTarget( 3 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget4Enabel ) {
			if ( GetGatherNum( 4 ) < GetGatherTarget( 4 ) ) {
				victory = false;
			}
		}


		if ( victory ) {
			// With all goals met: total gathered over total target, e.g. 45 gathered against 30
			// targeted gives 150.
			return innerSum*100/sum;
		} else {
			return (int)( ( val1 + val2 + val3 + val4 ) * 100 );
		}
	}

	/// <summary>
	/// Fills three stars, each from 0 to 1. Boss stages fill star 1 at BossTarget, star 2 between
	/// 1.0 and 1.3 times it and star 3 between 1.3 and 1.6 times it. Gather stages fill star 1 with
	/// partial progress until every enabled goal is met, then stars 2 and 3 by how far the total
	/// gathered passes the total target.
	/// </summary>
	public void GetStarsFillAmount(out float f1,out float f2,out float f3 )
	{
		int sum = 0;
		int innerSum = 0;
		float val1 = 0;
		float val2 = 0;
		float val3 = 0;
		float val4 = 0;
		sum = _gatherTarget1 + _gatherTarget2 + _gatherTarget3 + _gatherTarget4;
		innerSum = _gatherNum1 + _gatherNum2 + _gatherNum3 + _gatherNum4;
		val1 = 1.0f * _gatherTarget1 / sum;
		val2 = 1.0f * _gatherTarget2 / sum;
		val3 = 1.0f * _gatherTarget3 / sum;
		val4 = 1.0f * _gatherTarget4 / sum;

		if ( StageMode == StageManager.STAGE_MODE_BOSS ) {

			if ( _bossCubeNum >= BossTarget ) {
				f1 = 1.0f;
			} else {
				f1 = 0;
				f2 = 0;
				f3 = 0;
				return;
			}

			// Between the first and second thresholds star 2 grows linearly; e.g. target 100 and
			// 115 cubes gives (115-100)/30 = 0.5.
			if ( _bossCubeNum >= BossTarget*1.3f ) {
				f2 = 1.0f;
			} else {
				f1 =1.0f;
				f3 = 0;
				f2 = (_bossCubeNum - BossTarget)/(BossTarget*0.3f);
				return;
			}

			if ( _bossCubeNum >= BossTarget*1.6f ) {
				f3 = 1.0f;
			} else {
				f1 = 1.0f;
				f2 = 1.0f;
				// e.g. target 100 and 145 cubes gives (145-130)/30 = 0.5 for star 3.
				f3 = (_bossCubeNum - BossTarget*1.3f)/(BossTarget*0.3f);
				return;
			}

			return;
		}
		// a stage with no gather goal fills no star by gathering
		if ( sum <= 0 ) {
			f1 = f2 = f3 = 0;
			return;
		}

		// Unlike CaculateScores, slots are not filtered by the enable flag here; a zero-target
		// slot has weight 0 and keeps it because its count already meets 0.
		if ( _gatherNum1 >= _gatherTarget1) {
			val1 = val1;
		} else {
			val1 = val1 * 1.0f * _gatherNum1 / _gatherTarget1;
		}

		if ( _gatherNum2 >= _gatherTarget2 ) {
			val2 = val2;
		} else {
			val2 = val2 * 1.0f * _gatherNum2 / _gatherTarget2;
		}

		if ( _gatherNum3 >= _gatherTarget3 ) {
			val3 = val3;
		} else {
			val3 = val3 * 1.0f * _gatherNum3 / _gatherTarget3;
		}

		if ( _gatherNum4 >= _gatherTarget4 ) {
			val4 = val4;
		} else {
			val4 = val4 * 1.0f * _gatherNum4 / _gatherTarget4;
		}

		bool victory = true;
		if ( true == _gatherTarget1Enabel ) {
			if ( GetGatherNum( 1 ) < GetGatherTarget( 1 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget2Enabel ) {
			if ( GetGatherNum( 2 ) < GetGatherTarget( 2 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget3Enabel ) {
			if ( GetGatherNum( 3 ) < GetGatherTarget( 3 ) ) {
				victory = false;
			}
		}
		if ( true == _gatherTarget4Enabel ) {
			if ( GetGatherNum( 4 ) < GetGatherTarget( 4 ) ) {
				victory = false;
			}
		}

		// ignore star lv
		if ( UserManager.GetInstance().Stage <= 3 ) {
			if ( victory ) {
				f1 = f2 = f3 = 1.0f;
			} else {
				f1 = (val1 + val2 + val3 + val4);
				f2 = f3 = 0;
			}
			return;
		} 

		// Surplus thresholds: above 1.5 times the target total every star is full; above 1.2, star
		// 3 fills over the next 0.3; otherwise star 2 fills over the first 0.2. With a target
		// total of 30, 40 gathered gives f2 1 and f3 (40-36)/9 = 0.44, and 33 gathered gives f2
		// (33-30)/6 = 0.5.
		if ( victory ) {
			f1 = 1.0f;
			if ( innerSum >sum*1.5f ) {
				// innerSum - sum >= (sum*0.5f)
				f2 = f3 = 1.0f;
			} else if ( innerSum > sum*1.2f ) {
				f2 = 1.0f;
				f3 = (innerSum - sum*1.2f)/(sum*0.3f);
			} else {
				f2 = (innerSum - sum)*1.0f / (sum*0.2f); 
				f3 = 0;
			}

		} else {
			f1 = (val1 + val2 + val3 + val4);
			f2 = f3 = 0;
		}
	}

	/// <summary>
	/// Stages out of range read as 0; otherwise the stored best score, 0 when none was saved.
	/// </summary>
	public static int StageScore( int stage )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return 0;
		}

		int value = PlayerPrefs.GetInt( SCORE_RECORD_PREFIX + stage.ToString(), 0 );
		return value;
	}

	/// <summary>
	/// Keeps only a higher score; equal or lower scores return before writing. A new best is saved
	/// to PlayerPrefs at once, then pushed to ParseConnection and to the leaderboard panel for that
	/// stage.
	/// </summary>
	public static void SetStageScore( int stage, int score )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return;
		}

		int rec = PlayerPrefs.GetInt( SCORE_RECORD_PREFIX + stage.ToString(), 0 );

		if ( rec >= score ) {
			return;
		} 

		PlayerPrefs.SetInt( SCORE_RECORD_PREFIX + stage.ToString(), score );
		PlayerPrefs.Save();

		ParseConnection.GetInstance().UpdateMyScoresToLocal();
		FacebookLeaderboardPannel.GetInstance().ConstructScoresLeaderBoard( stage );
		ParseConnection.GetInstance().UpdateLocalScoreToServer();
	}

	/// <summary>
	/// Reads clamp to STAGE_NUM - 1 even if more is stored; writes only ever raise the stored
	/// value, e.g. setting 5 over a stored 8 is ignored.
	/// </summary>
	public static int HighestStage
	{
		get
		{
			int val = PlayerPrefs.GetInt( HIGHEST_STAGE_RECORD_PREFIX, 0 );

			if ( val > MapPanel.STAGE_NUM - 1 ) {
				val = MapPanel.STAGE_NUM - 1;
			}

			return val;
		}

		set
		{
			int val = PlayerPrefs.GetInt( HIGHEST_STAGE_RECORD_PREFIX, 0 );

			if ( val < value ) {
				PlayerPrefs.SetInt( HIGHEST_STAGE_RECORD_PREFIX, value );
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// Stages start locked because a missing key reads as 1. Stage 1 is the exception and is
	/// unlocked and saved on its first check. Stages out of range count as locked.
	/// </summary>
	public static bool StageLocked( int stage )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return true;
		}

		int value = PlayerPrefs.GetInt( LOCK_RECORD_PREFIX + stage.ToString(), 1 );

		if ( value == 1 && stage == 1 ) {
			StageManager.SetStageLocked( 1, false );
			return false;
		}
		if ( value == 1) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// For any stage above 1 the leaderboard is told the previous stage was finished, whether
	/// locking or unlocking. Scores are synced only on the change from locked to unlocked, and only
	/// when ParseConnection returns an instance.
	/// </summary>
	public static void SetStageLocked( int stage, bool locked )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return;
		}
		if ( stage > 1 ) {
			FacebookLeaderboardPannel.GetInstance().NotifyStageFinished(stage -1);
		}
		int oldValue = PlayerPrefs.GetInt( LOCK_RECORD_PREFIX + stage.ToString(), 1 );

		PlayerPrefs.SetInt( LOCK_RECORD_PREFIX + stage.ToString(), locked? 1 : 0 );
		PlayerPrefs.Save();

		if ( oldValue == 1 && !locked && ParseConnection.GetInstance () != null ) {
			ParseConnection.GetInstance().UpdateMyScoresToLocal();
			ParseConnection.GetInstance().UpdateLocalScoreToServer();
		}
	}

	public static int StageStars( int stage )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return 0;
		}

		int value = PlayerPrefs.GetInt( STAR_RECORD_PREFIX + stage.ToString(), 0 );

		return value;
	}

	/// <summary>
	/// As with SetStageScore, only a higher star count is written, so replaying for fewer stars
	/// keeps the best.
	/// </summary>
	public static void SetStageStars( int stage, int star )
	{
		if ( stage < 1 || stage > MapPanel.STAGE_NUM ) {
			return;
		}
		int rec = PlayerPrefs.GetInt( STAR_RECORD_PREFIX + stage.ToString(), 0 );

		if ( rec >= star ) {
			return;
		}

		PlayerPrefs.SetInt( STAR_RECORD_PREFIX + stage.ToString(), star );
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Any positive stored value counts as complete; First60StagesComplete stores 1.
	/// </summary>
	public bool IsFirst60StagesComplete()
	{
		int value = PlayerPrefs.GetInt( FIRST_60_STAGES_COMPLETE, 0 );

		if ( value > 0 ) {
			return true;
		}
		return false;
	}

	public void First60StagesComplete()
	{
		PlayerPrefs.SetInt( FIRST_60_STAGES_COMPLETE, 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Creates the single instance on the first call, which also loads stage 1 through the
	/// constructor.
	/// </summary>
	public static StageManager GetInstance ()
	{
		if ( _instance == null ) {
			_instance = new StageManager();
		}

		return _instance;
	}

	public bool IsFirstLaunch()
	{
		return firstLaunch == 1;
		
	}
	
	/// <summary>
	/// Clears the flag in memory and in PlayerPrefs, so later launches, which read the key in the
	/// constructor, see 0.
	/// </summary>
	public void DisableFirstLaunch()
	{
		firstLaunch = 0;
		PlayerPrefs.SetInt( FIRST_LAUNCH_RECORD_PREFIX, firstLaunch);
		PlayerPrefs.Save();

	}

	public void SetToStage( int t )
	{
	}

	public void	ResetAllStages()
	{
	}

	/// <summary>
	/// Reloads stage s without touching UserManager.Stage, unlike GotoStage; otherwise the same
	/// load order as the constructor.
	/// </summary>
	public void ReInitStageData( int s )
	{
		_currentStage = s;

		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;

		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, out _stageMode, out _stageMoves, out _cubeTypeCount );

		_stageOrigMoves = _stageMoves;

		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		
		GetStageParams();

	}

	/// <summary>
	/// Counts whole columns from column 0 upward in which every cell is one of the two wall types,
	/// stopping at the first column with any other cell. E.g. walls filling columns 0 and 1 but not
	/// 2 give 2; a board of only walls returns the column count.
	/// </summary>
	public int GetLeftGap()
	{
		int result = 0;

		for ( int j=0;j<GameEngine.GetInstance().colum;j++ ) {
			for( int i=0;i<GameEngine.GetInstance().row;i++ ) {				
				if ( false == BackgroundWallSingle( i, j ) ) {					
					return result;
				}
			}
			result ++;
		}

		return result;
	}

	/// <summary>
	/// Same scan as GetLeftGap, starting from the last column and moving left.
	/// </summary>
	public int GetRightGap()
	{
		int result = 0;

		for ( int j=GameEngine.GetInstance().colum-1;j>=0;j-- ) {
			for( int i=0;i<GameEngine.GetInstance().row;i++ ) {				
				if ( false == BackgroundWallSingle( i, j ) ) {					
					return result;
				}
			}
			result ++;
		}
		return result;
	}

	/// <summary>
	/// Counts fully walled rows starting at the highest row index, treated here as the top, and
	/// moving down.
	/// </summary>
	public int GetTopGap()
	{
		int result = 0;

		for ( int i=GameEngine.GetInstance().row-1;i>=0;i-- ) {
			for( int j=0;j<GameEngine.GetInstance().colum;j++ ){
				if ( false == BackgroundWallSingle( i, j ) ) {					
					return result;
				}
			}
			result ++;
		}
		return result;
	}

	/// <summary>
	/// Counts fully walled rows starting from row 0.
	/// </summary>
	public int GetBottomGap()
	{
		int result = 0;

		for ( int i=0;i<GameEngine.GetInstance().row;i++ ) {
			for( int j=0;j<GameEngine.GetInstance().colum;j++ ){
				if ( false == BackgroundWallSingle( i, j ) ) {					
					return result;
				}
			}
			result ++;
		}
		return result;
	}

	/// <summary>
	/// Sets UserManager.Stage before loading, so code that reads the user's stage inside
	/// GetStageParams, such as the color sequence setup, sees the new stage.
	/// </summary>
	public void GotoStage( int stage )
	{
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;

		_currentStage = stage;
		UserManager.GetInstance().Stage = _currentStage;
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, out _stageMode, out _stageMoves, out _cubeTypeCount );

		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();

		GetStageParams();
		
	}

	/// <summary>
	/// Increments from the stage loaded last, then follows the same steps as GotoStage.
	/// </summary>
	public void GotoNextStage()
	{
		_currentStage++;

		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;

		UserManager.GetInstance().Stage = _currentStage;
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, out _stageMode, out _stageMoves, out _cubeTypeCount );

		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();

		GetStageParams();
	}

	/// <summary>
	/// Highest row index of the loaded stage.
	/// </summary>
	public int GetToppestRow()
	{
		return StageData.GetInstance().GetStageRow() - 1;
	}

	public int GetBottomRow()
	{
		return StageData.GetInstance().GetBottomRow();
	}

	/// <summary>
	/// Called after every load and depends on _stageMode and _cubeTypeCount set by GetStageData.
	/// Counters of modes other than the one loaded keep their earlier values, since only the
	/// matching branch resets them.
	/// </summary>
	public void GetStageParams()
	{
		// all stage target score
		StageData.GetInstance().GetStageTargetScore( out _targetScore, out _fullScore );
		// no gather goal is kept from the stage before
		_gatherNum1 = _gatherNum2 = _gatherNum3 = _gatherNum4 = _gatherTarget1 = _gatherTarget2 = _gatherTarget3 = _gatherTarget4 = 0;
		_gatherTarget1Enabel = _gatherTarget2Enabel = _gatherTarget3Enabel = _gatherTarget4Enabel = false;

		switch( _stageMode){
		case STAGE_MODE_SCORE:
			StageData.GetInstance().GetStageTargetScore( out _targetScore, out _fullScore );
			break;

		case STAGE_MODE_MUD_CLEAR:
			break;

		// Gather mode also reads the enemy and rescue targets, because GetGatherTarget compares
		// enemy-type slots against TargetEnemyNum.
		case STAGE_MODE_GATHER:
			_gatherNum1 = _gatherNum2 = _gatherNum3 = _gatherNum4 = 0;
			StageData.GetInstance().GetStageGatherTarget( out _gatherTarget1, out _gatherTarget2,
				out _gatherTarget3, out _gatherTarget4 );

			// A slot is enabled exactly when its target is positive; e.g. targets 15, 0, 8, 0
			// enable slots 1 and 3.
			if ( _gatherTarget1 > 0 ) {
				_gatherTarget1Enabel = true;
			} else {
				_gatherTarget1Enabel = false;
			}
			if ( _gatherTarget2 > 0 ) {
				_gatherTarget2Enabel = true;
			} else {
				_gatherTarget2Enabel = false;
			}
			if ( _gatherTarget3 > 0 ) {
				_gatherTarget3Enabel = true;
			} else {
				_gatherTarget3Enabel = false;
			}
			if ( _gatherTarget4 > 0 ) {
				_gatherTarget4Enabel = true;
			} else {
				_gatherTarget4Enabel = false;
			}

			_targetEnemyNum = StageData.GetInstance().GetEnemyTarget();


			_rescueNum = 0;
			_targetRescueNum = StageData.GetInstance().GetRescueTarget( out _rescueCredit1, out _rescueCredit2, 
				out _rescueCredit3, out _rescueCredit4);

			break;

		// The cleared cube count restarts at 0 on each load; _bossLifePercent is not set here, so
		// BossTarget keeps any percent set earlier.
		case STAGE_MODE_BOSS:

			_bossCubeNum = 0;
			_bossTarget = StageData.GetInstance().GetBossTarget();

			_bossCubeType1 = StageData.GetInstance().GetBossCubeType(1);
			_bossCubeType2 = StageData.GetInstance().GetBossCubeType(2);
			_bossCubeType3 = StageData.GetInstance().GetBossCubeType(3);

			break;

		// The diamond goal is copied into the slot 1 target, so CaculateScores and
		// GetStarsFillAmount, which work on slots, see a nonzero target sum.
		case STAGE_MODE_DIAMOND:
			_diamondNum = 0;
			_targetDiamondNum = StageData.GetInstance().GetDiamondTarget();
			_gatherNum1 = 0; _gatherTarget1 = _targetDiamondNum;
			break;

		case STAGE_MODE_MUSHROOM:
			_targetMushroomNum = StageData.GetInstance().GetMushroomTarget();
			break;

		case STAGE_MODE_ENEMY:
			_targetEnemyNum = StageData.GetInstance().GetEnemyTarget();
			break;

		case STAGE_MODE_EGG:

			_eggNum = 0;
			_targetEggNum = StageData.GetInstance().GetEggTarget();
			break;

		case STAGE_MODE_FLOWER:
			_flowerNum = 0;
			_targetFlowerNum = StageData.GetInstance().GetFlowerTarget();
			break;

		case STAGE_MODE_PIG:
			_pigNum = 0;
			_targetPigNum = StageData.GetInstance().GetPigTarget();
			break;

		case STAGE_MODE_RESCUE:
		case STAGE_MODE_RESCUE_FROM_MUD:
			_rescueNum = 0;
			_targetRescueNum = StageData.GetInstance().GetRescueTarget( out _rescueCredit1, out _rescueCredit2, 
				out _rescueCredit3, out _rescueCredit4);

			break;

		// The arrays are allocated again each time a color sequence stage loads. Random.Range with
		// int arguments excludes its upper bound, so the types run from BLOCK_TYPE_RED up to
		// _cubeTypeCount inclusive.
		case STAGE_MODE_COLOR_SQE:
			_colorSeqCount = 0;
			_colorSeq = new int[MAX_COLOR_SEQ_COUNT];
			_colorSeqCubeType = new int[MAX_COLOR_SEQ_COUNT];
			_targetColorSeqCount = StageData.GetInstance().GetColorSeq();
			for( int i=0;i<MAX_COLOR_SEQ_COUNT;i++ ) {
				_colorSeqCubeType[i] = UnityEngine.Random.Range( BlockShape.BLOCK_TYPE_RED, _cubeTypeCount+1);
			}
			// Tests UserManager's stage, not _currentStage, and the two can differ after
			// ReInitStageData. For that stage the first three random entries are replaced by fixed
			// ones.
			if ( UserManager.GetInstance().Stage == 41 ) {
				_colorSeqCubeType[0] = 3;
				_colorSeqCubeType[1] = BlockShape.BLOCK_TYPE_BLUE;
				_colorSeqCubeType[2] = BlockShape.BLOCK_TYPE_RED;
			}

			break;
		}
	}

	/// <summary>
	/// True when the type equals any of the three boss cube types read at load.
	/// </summary>
	public bool IsCubeTypeForBoss( int cType )
	{
		if ( cType == _bossCubeType1 ) {
			return true;
		}
		if ( cType == _bossCubeType2 ) {
			return true;
		}
		if ( cType == _bossCubeType3 ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Remaining boss life in percent: 100 before any hit and 0 only once the target is reached. In
	/// between, a result truncated to 0 is raised to 1; e.g. target 300 and 299 cubes gives 100/300
	/// = 0, reported as 1, so 0 always means defeated.
	/// </summary>
	public int GetBossLifePercent()
	{
		if ( _bossCubeNum <= 0 ) {
			return 100;
		}
		if ( _bossCubeNum >= BossTarget ) {
			return 0;
		}

		int value = (BossTarget - _bossCubeNum)*100 / BossTarget;

		if ( value <= 0 ) {
			value = 1;
		}
		return value;
	}

	public int GetBossCubeNum()
	{
		return _bossCubeNum;
	}

	public int GetBossTarget()
	{
		return BossTarget;
	}

	/// <summary>
	/// A boss cube slot counts only when its type lies between BLOCK_TYPE_RED and BLOCK_TYPE_HEART
	/// inclusive; indices other than 1 to 3 return false.
	/// </summary>
	public bool BossCubeEnable( int index )
	{
		if ( index == 1 ) {
			if ( _bossCubeType1 >= BlockShape.BLOCK_TYPE_RED && _bossCubeType1 <= BlockShape.BLOCK_TYPE_HEART  ) {
				return true;
			}
		}

		if ( index == 2 ) {
			if ( _bossCubeType2 >= BlockShape.BLOCK_TYPE_RED && _bossCubeType2 <= BlockShape.BLOCK_TYPE_HEART  ) {
				return true;
			}
		}

		if ( index == 3 ) {
			if ( _bossCubeType3 >= BlockShape.BLOCK_TYPE_RED && _bossCubeType3 <= BlockShape.BLOCK_TYPE_HEART  ) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Values outside 1..6 from StageData fall back to 4.
	/// </summary>
	public int	GetEggReplaceCubeType()
	{
		int val = StageData.GetInstance().GetEggReplaceCubeType();

		if ( val <= 0 || val > 6 ) {
			val = 4;
		}
		return val;
	}

	/// <summary>
	/// Any index other than 1 or 2 returns the third type.
	/// </summary>
	public int	GetBossCubeType( int index )
	{
		if ( index == 1 ) {
			return _bossCubeType1;
		}
		if ( index == 2 ) {
			return _bossCubeType2;
		}
		return _bossCubeType3;
	}

	public int WallBlockNum
	{
		get
		{
			return 0;
		}
	}

	public int CurrentStage
	{
		get
		{
			return _currentStage;
		}
	}

	/// <summary>
	/// The Background* readers share one pattern: coordinates outside the current row and colum
	/// return false and setters do nothing, so callers may probe neighbours past the edge.
	/// </summary>
	public bool BackgroundSun( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}

		return _stageData[x, y] == BlockShape.BLOCK_TYPE_SUN;
	}

	public bool BackgroundWallSingle( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		// Matches both wall types; GetLeftGap and the other gap scans rely on this test.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_WALL || _stageData[x, y] == BlockShape.BLOCK_TYPE_WALL2;
	}

	public bool BackgroundBlockWall( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		// Wider than BackgroundWallSingle: also sun, plain mushrooms and mushroom-in-mud cells.
		// Unlike BackgroundBlockMushroomAll, this list leaves out the third mud stage of each
		// mushroom kind.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_WALL 
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_SUN
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM 
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM_MUD || _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_1 || _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_2
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2 
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2
				|| _stageData[x, y] == BlockShape.BLOCK_TYPE_WALL2;
	}


	public bool BackgroundBlockMushroomAll( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
	
		// Every mushroom form, plain or in any of the mud stages.
		if ( _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM 
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM_MUD || _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_1 || _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_2 || _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_3
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD3 
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2 || _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3
			
			) {
			return true;
		}
		return false;
	}


	public bool BackgroundBlockMushroom( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM;
	}

	/// <summary>
	/// Returns -2 outside the board instead of throwing.
	/// </summary>
	public int GetBackgroundBlockType( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return -2;
		}
		if ( y < 0 || y >= colum ) {
			return -2;
		}
		return _stageData[x, y];
	}

	/// <summary>
	/// Writes BLOCK_TYPE_MUSHROOM into the cell.
	/// </summary>
	public void SetBackgroundWall1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}

		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUSHROOM;

	}

	public bool BackgroundBlockMushroom1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1;
	}

	public void SetBackgroundBlockMushroom1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUSHROOM1;
		
	}

	public bool BackgroundBlockMushroom2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2;
	}

	public void SetBackgroundBlockMushroom2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUSHROOM2;
		
	}

	public bool BackgroundBlockWall2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_WALL2;
	}

	public bool BackgroundBlockGold( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_GOLD;		
	}

	public bool BackgroundBlockBLANK_W( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_BLANK_W;		
	}

	/// <summary>
	/// Records N collected items of one block type. Boss stages first update boss damage and show
	/// the boss reaction; then the mode counters and every gather slot whose engine type matches
	/// are increased, since one type can match several slots. Victory or loss is tested next, and
	/// the banner and score views are refreshed last.
	/// </summary>
	public void AddGatherTypeN( int type, int N )
	{
		if ( StageMode == StageManager.STAGE_MODE_BOSS) {
			if ( type == _bossCubeType1 || type == _bossCubeType2 || type == _bossCubeType3 ) {
				// Life before and after the hit picks the reaction. The chain tests the 60
				// threshold first, so one hit taking life from 70 to 10 shows only the angry
				// reaction; a hit crossing no threshold shows the ordinary hit plus the banner
				// effect.
				int oldPercent = GetBossLifePercent();
				_bossCubeNum += N;
				int newPercent = GetBossLifePercent();

				if ( oldPercent > 60 && newPercent <= 60 ) {
					BossManager.GetInstance().ShowBossAngry();
				} else if ( oldPercent > 20 && newPercent <= 20 ) {
					BossManager.GetInstance().ShowBossYun();
				} else if ( oldPercent > 0 && newPercent <= 0 ) {
					BossManager.GetInstance().ShowBossDie();
				} else {
					BossManager.GetInstance().ShowBossHitted();
					GameTopBannerView.GetInstance().ShowBossHitEffect();
				}
			}
		}

		// These counters rise in any mode; CheckVictory reads only the one that matches
		// _stageMode.
		if ( type == BlockShape.BLOCK_TYPE_DIAMOND ) _diamondNum += N;
		if ( type == BlockShape.BLOCK_TYPE_EGG ) _eggNum += N;
		if ( type == BlockShape.BLOCK_TYPE_FLOWER ) _flowerNum += N;
		if ( type == StageData.BACKGROUND_PIG ) _pigNum += N;

		// Slot types come from GameEngine here, while GetGatherType on this class asks StageData.
		if ( type == GameEngine.GetInstance().GetGatherType( 1 ) ) {
			_gatherNum1 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect( 1 );
		}

		if ( type == GameEngine.GetInstance().GetGatherType( 2 ) ) {
			_gatherNum2 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect( 2 );
		}

		if ( type == GameEngine.GetInstance().GetGatherType( 3 ) ) {
			_gatherNum3 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect( 3 );
		}

		if ( type == GameEngine.GetInstance().GetGatherType( 4 ) ) {
			_gatherNum4 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect( 4 );
		}

		// Victory is tested before the views refresh; CheckLose here arms the delayed check rather
		// than reporting a loss itself.
		if ( true == CheckVictory() ) {
			GameEngine.GetInstance().GameVictoryPending();
		} else if ( true == CheckLose() ) {
			GameEngine.GetInstance().GameLosePending();
		}



		GameTopBannerView.GetInstance().UpdateTargetObj();
		GameTopBannerView.GetInstance().UpdateStars( 0 );

		GameView.GetInstance().UpdateScoreTo( CaculateScores() );
	}


	/// <summary>
	/// Single-item variant that touches only the gather slots: no boss, diamond, egg, flower or pig
	/// counters and no gather effects, but the same victory, lose and view refresh.
	/// </summary>
	public void AddGatherType( int type)
	{

		if ( type == GameEngine.GetInstance().GetGatherType( 1 ) ) {
			_gatherNum1 ++;
		}
		
		if ( type == GameEngine.GetInstance().GetGatherType( 2 ) ) {
			_gatherNum2 ++;
		}
		
		if ( type == GameEngine.GetInstance().GetGatherType( 3 ) ) {
			_gatherNum3 ++;
		}
		
		if ( type == GameEngine.GetInstance().GetGatherType( 4 ) ) {
			_gatherNum4 ++;
		}	

		if ( true == CheckVictory() ) {
			GameEngine.GetInstance().GameVictoryPending();
		} else if ( true == CheckLose() ) {
			GameEngine.GetInstance().GameLosePending();
		}
		
		
		
		GameTopBannerView.GetInstance().UpdateTargetObj();
		GameTopBannerView.GetInstance().UpdateStars( 0 );

		GameView.GetInstance().UpdateScoreTo( CaculateScores() );
	}

	/// <summary>
	/// These four tests read the slot types from StageData and return true when any of slots 1 to 4
	/// holds the type in question.
	/// </summary>
	public bool IsGatherBird()
	{
		if ( StageData.GetInstance().GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_BIRD ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_BIRD ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_BIRD ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_BIRD ) {
			return true;
		}
		return false;
	}

	public bool IsGatherRescue()
	{
		if ( StageData.GetInstance().GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_RESCUED_PIG ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_RESCUED_PIG ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_RESCUED_PIG ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_RESCUED_PIG ) {
			return true;
		}
		return false;
	}

	public bool IsGatherRescueInMud()
	{
		if ( StageData.GetInstance().GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_TRAPPED_FRUIT ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_TRAPPED_FRUIT ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_TRAPPED_FRUIT ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_TRAPPED_FRUIT ) {
			return true;
		}
		return false;
	}

	public bool IsGatherDiamond()
	{
		if ( StageData.GetInstance().GetGatherType( 1 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 2 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 3 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		if ( StageData.GetInstance().GetGatherType( 4 ) == BlockShape.BLOCK_TYPE_DIAMOND ) {
			return true;
		}
		return  false;
	}

	/// <summary>
	/// Only color cube types up to BLOCK_TYPE_COLOR_CUBE_NUM can match a slot; larger values return
	/// false before any slot is checked.
	/// </summary>
	public bool CubeTypeInGather( int cType )
	{
		if ( cType > BlockShape.BLOCK_TYPE_COLOR_CUBE_NUM ) {
			return  false;
		}
		if ( cType == StageData.GetInstance().GetGatherType( 1 ) ) {
			return true;
		}
		if ( cType == StageData.GetInstance().GetGatherType( 2 ) ) {
			return true;
		}
		if ( cType == StageData.GetInstance().GetGatherType( 3 ) ) {
			return true;
		}
		if ( cType == StageData.GetInstance().GetGatherType( 4 ) ) {
			return true;
		}
		return  false;
	}

	/// <summary>
	/// Goal for slot ii. Flower, mushroom, enemy and mud slots take their goal from StageData or
	/// TargetEnemyNum instead of the slot field; other types use the slot's stored target, and
	/// indices outside 1..4 give 0.
	/// </summary>
	public int GetGatherTarget( int ii )
	{
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_FLOWER ) {
			return StageData.GetInstance().GetFlowerTarget ();
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_MUSHROOM ) {
			return StageData.GetInstance().GetMushroomTarget ();
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_BOSS 
			|| GetGatherType( ii ) == BlockShape.BLOCK_TYPE_RASPBERRY 
			|| GetGatherType( ii ) == BlockShape.BLOCK_TYPE_STRAWBERRY) {
			return TargetEnemyNum;
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_MUD ) {
			return GetTargetMud();
		}
		if ( ii == 1 ) {
			return _gatherTarget1;
		}
		if ( ii == 2 ) {
			return _gatherTarget2;
		}
		if ( ii == 3 ) {
			return _gatherTarget3;
		}
		if ( ii == 4 ) {
			return _gatherTarget4;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Flowers still on the board, as counted by the engine.
	/// </summary>
	public int GetCurrentFlowerNum()
	{
		return GameEngine.GetInstance().GetFlowerNum();
	}
	
	/// <summary>
	/// Counts plain mushrooms plus every value from BLOCK_TYPE_MUSHROOM_MUD to
	/// BLOCK_TYPE_MUSHROOM2_MUD3, so the mud part depends on those constants being numbered in one
	/// block.
	/// </summary>
	public int GetCurrentMushroomNum()
	{
		int num = 0;
		
		for ( int i=0;i<row;i++ ) {
			for( int j=0;j<colum;j++ ){
				// normal mushroom
				if ( _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1
				    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2
				    ) {
					num ++;
				}

				// mud mushroom
				if ( _stageData[i, j] >= BlockShape.BLOCK_TYPE_MUSHROOM_MUD && _stageData[i, j] <= BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3) {
					num ++;
				}
			}
		}
		return num;
	}
	
	/// <summary>
	/// For board-based slot types the count is the goal minus what is still on the board; e.g. a
	/// flower target of 12 with 5 flowers left reports 7. Other types return the stored slot
	/// counter.
	/// </summary>
	public int GetGatherNum( int ii )
	{
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_FLOWER ) {
			return StageData.GetInstance().GetFlowerTarget () - GetCurrentFlowerNum ();
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_MUSHROOM ) {
			return StageData.GetInstance().GetMushroomTarget () - GetCurrentMushroomNum ();
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_BOSS 
		    || GetGatherType( ii ) == BlockShape.BLOCK_TYPE_RASPBERRY 
		    || GetGatherType( ii ) == BlockShape.BLOCK_TYPE_STRAWBERRY) {
			return TargetEnemyNum - EnemyNum;
		}
		if ( GetGatherType( ii ) == BlockShape.BLOCK_TYPE_MUD ) {
			return GetTargetMud() - GetMudNum();
		}

		
		if ( ii == 1 ) {
			return _gatherNum1;
		}
		if ( ii == 2 ) {
			return _gatherNum2;
		}
		if ( ii == 3 ) {
			return _gatherNum3;
		}
		if ( ii == 4 ) {
			return _gatherNum4;
		}

		return 0;
	}

	public int GetTargetMud()
	{
		return StageData.GetInstance().GetStageTargetMud();
	}

	/// <summary>
	/// Each mud form counted here, including mushrooms and chains in mud, is what GetGatherNum
	/// subtracts from GetTargetMud for a mud slot.
	/// </summary>
	public int GetMudNum()
	{
		int num = 0;

		for ( int i=0;i<row;i++ ) {
			for( int j=0;j<colum;j++ ){
				// normal mud 
				if ( _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD1 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD2
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD3
					// mushroom 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM_MUD 
					|| _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_1
					|| _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_2
					|| _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_3
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD3
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD 
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3
					// chain mud
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD1
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD2
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD1
					|| _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD2
				    ) {
					num ++;
				}
			}
		}
		return num;
	}

	public bool BackgroundMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUD;	
	}

	public bool BackgroundMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUD1;	
	}

	public bool BackgroundMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUD2;	
	}
	
	public bool BackgroundMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUD3;	
	}


	public void SetBackgroundMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUD;
	}

	public void SetBackgroundMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUD1;
	}

	public void SetBackgroundMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUD2;
	}

	public void SetBackgroundMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_MUD3;
	}

	public bool BackgroundBlockGold_H( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_GOLD_H;		
	}
	
	/// <summary>
	/// Slot types as StageData defines them; GetGatherTarget and GetGatherNum branch on this.
	/// </summary>
	public int	GetGatherType( int i)
	{
		return	StageData.GetInstance().GetGatherType( i );
	}
			
	public void SetBackgroundGold( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_GOLD;
	}

	public void SetBackgroundGoldH( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_GOLD_H;
	}

	/// <summary>
	/// True from the moment CheckLose arms the delayed check until Update runs CheckLoseDo.
	/// </summary>
	public bool	IsPendingCheckLose()
	{
		return checkLoseFlag;
	}



	/// <summary>
	/// Never reports a loss directly: every path returns false. While anything is still animating
	/// or the game clock is not playing it does nothing; once moves are at or below 0 it arms the
	/// delayed check and restarts the count, so repeated calls keep postponing it.
	/// </summary>
	public bool 	CheckLose()
	{
		if ( GameEngine.GetInstance().Splashing  ) {
			return false;
		}

		if ( GameEngine.GetInstance().HavePowerFlying() ) {
			return false;
		}

		if ( GameEngine.GetInstance().HaveMovingCubesExBug() ) {
			return false;
		}

		if ( GameEngine.GetInstance().HaveGatherBulletFlying() ) {
			return false;
		}

		if ( GameEngine.GetInstance().GameTimePlaying() == false ) {
			return false;
		}

		// Both counts negative marks a stage without a move limit, which is not lost by moves.
		if ( _stageMoves < 0 && _stageOrigMoves < 0 ) {
			return false;
		}
		
		if ( _stageMoves <= 0 ) {

			checkLoseFlag = true;
			checkLoseFrameIndex = 0;
		
			return false;
		}
		return false;
	}


	/// <summary>
	/// Final decision after the delay. Repeats the idle checks, using HaveMovingCubes instead of
	/// HaveMovingCubesExBug and without the gather bullet check, and returns true when no moves
	/// remain.
	/// </summary>
	public bool 	CheckLoseDo()
	{
		if ( GameEngine.GetInstance().Splashing  ) {
			return false;
		}
		
		if ( GameEngine.GetInstance().HavePowerFlying() ) {
			return false;
		}

		if ( GameEngine.GetInstance().HaveMovingCubes() ) {
			return false;
		}
		
		if ( GameEngine.GetInstance().GameTimePlaying() == false ) {
			return false;
		}

		if ( _stageMoves < 0 && _stageOrigMoves < 0 ) {
			return false;
		}
		
		if ( _stageMoves <= 0 ) {
			
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gather test without the splash check or mode switch; with no enabled slot it returns true.
	/// </summary>
	public bool IsVictory()
	{
			if ( true == _gatherTarget1Enabel ) {
			if ( GetGatherNum( 1 ) < GetGatherTarget( 1 ) ) {
				return false;
			}
		}
		if ( true == _gatherTarget2Enabel ) {
			if ( GetGatherNum( 2 ) < GetGatherTarget( 2 ) ) {
				return false;
			}
		}
		if ( true == _gatherTarget3Enabel ) {
			if ( GetGatherNum( 3 ) < GetGatherTarget( 3 ) ) {
				return false;
			}
		}
		if ( true == _gatherTarget4Enabel ) {
			if ( GetGatherNum( 4 ) < GetGatherTarget( 4 ) ) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Win test for the current mode. Nothing wins while the engine is splashing. Modes that break
	/// out of the switch fall through to false; mud clear, mushroom and enemy modes win only when
	/// none of their blocks remain.
	/// </summary>
	public bool 	CheckVictory()
	{
		if ( GameEngine.GetInstance().Splashing  ) {
			return false;
		}

		switch( _stageMode){
		case STAGE_MODE_SCORE:
			if ( GameView.GetInstance().Score >= _targetScore ) {

				return true;
			}
			break;
		case STAGE_MODE_MUD_CLEAR:
			// Any mud form left anywhere, including mushrooms and chains in mud, blocks the win.
			for ( int i=0;i<row;i++ ) {
				for( int j=0;j<colum;j++ ){
					
					if ( _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD2
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUD3
					    
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM_MUD
					    || _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_1
					    || _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_2
					    || _stageData[i, j] == StageData.BACKGROUND_MUSHROOM_MUD_3
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD3
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_CHAIN_MUD2
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_DCHAIN_MUD2
					    ) {
						return false;
					}
				}
			}
			
			return true;
			
		case STAGE_MODE_GATHER:
			if ( true == _gatherTarget1Enabel ) {
				if ( GetGatherNum( 1 ) < GetGatherTarget( 1 ) ) {
					return false;
				}
			}
			if ( true == _gatherTarget2Enabel ) {
				if ( GetGatherNum( 2 ) < GetGatherTarget( 2 ) ) {
					return false;
				}
			}
			if ( true == _gatherTarget3Enabel ) {
				if ( GetGatherNum( 3 ) < GetGatherTarget( 3 ) ) {
					return false;
				}
			}
			if ( true == _gatherTarget4Enabel ) {
				if ( GetGatherNum( 4 ) < GetGatherTarget( 4 ) ) {
					return false;
				}
			}



			return true;
		
		case STAGE_MODE_DIAMOND:
			if ( _diamondNum >= _targetDiamondNum ) {
				return true;
			}
			break;

		case STAGE_MODE_BOSS:
			if ( _bossCubeNum >= BossTarget) {
				return true;
			}
			break;


		case STAGE_MODE_MUSHROOM:
			 
			for ( int i=0;i<row;i++ ) {
				for( int j=0;j<colum;j++ ){
					if ( _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM1
					    || _stageData[i, j] == BlockShape.BLOCK_TYPE_MUSHROOM2) {
						return false;
					}
				}
			}
			return true;

		case STAGE_MODE_ENEMY:

			// Wins once the engine reports no enemy cube.
			for ( int i=0;i<row;i++ ) {
				for( int j=0;j<colum;j++ ){
					if ( GameEngine.GetInstance().HasCubeEnemy() ) {
						return false;
					}

				}
			}
			return true;

		case STAGE_MODE_RESCUE_FROM_MUD:
		case STAGE_MODE_RESCUE:
			if ( _rescueNum >= _targetRescueNum ) {
				return true;
			}
			break;

		case STAGE_MODE_COLOR_SQE:
			if ( _colorSeqCount >= _targetColorSeqCount ) {
				return true;
			}
			break;

		case STAGE_MODE_EGG:
			if ( _eggNum >= _targetEggNum ) {
				return true;
			}
			break;

		case STAGE_MODE_FLOWER:
			if ( _flowerNum >= _targetFlowerNum ) {
				return true;
			} 
			break;

		case STAGE_MODE_PIG:
			if ( _pigNum >= _targetPigNum ) {
				return true;
			}
			break;
		}
		return false;
	}

	public void SetBackgroundChain1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_CHAIN1;		
	}

	public void SetBackgroundChain2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_CHAIN2;		
	}

	/// <summary>
	/// Besides clearing the cell, refreshes the banner goal display after the change; GetGatherNum
	/// derives mud and mushroom counts from this grid.
	/// </summary>
	public void SetBackgroundBlank( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_BLANK;
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}


	public bool BackgroundBlockBlank( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		// Pig cells and no-fruit blank cells also count as blank here.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_BLANK || _stageData[x, y] == StageData.BACKGROUND_BLANK_NO_FRUIT
			|| _stageData[x, y] == BlockShape.BLOCK_TYPE_PIG;		
	}

	public bool BackgroundBlockBlankTrappedFruit( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		// Matches BLOCK_TYPE_PIG cells.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_PIG;
	}

	public bool BackgroundBlockTrappedInMudFruit( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_TRAPPED_FRUIT;
	}

	public bool BackgroundBlockBlankNoFruit( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == StageData.BACKGROUND_BLANK_NO_FRUIT;		
	}

	public bool BackgroundBlockChain( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		// The plain, D and T chain readers match CHAIN1, CHAIN2 and CHAIN3 in that order.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN1;		
	}

	public bool BackgroundBlockDChain( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN2;		
	}

	public bool BackgroundBlockTChain( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN3;		
	}

	public bool BackgroundBlockEnemy3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		// Enemy3, Enemy2 and Enemy1 match the boss, strawberry and raspberry types, the same three
		// types GetGatherTarget and GetGatherNum treat as enemies.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_BOSS;		
	}

	public bool BackgroundBlockEnemy2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_STRAWBERRY;		
	}

	public bool BackgroundBlockEnemy1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_RASPBERRY;		
	}

	/// <summary>
	/// The BlankNoFruitMud readers match the four FLOWER_MUD stages.
	/// </summary>
	public bool BackgroundBlankNoFruitMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER_MUD;	
	}

	public bool BackgroundBlankNoFruitMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER_MUD1;	
	}

	public bool BackgroundBlankNoFruitMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER_MUD2;	
	}

	public bool BackgroundBlankNoFruitMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER_MUD3;	
	}

	public bool BackgroundBlankFruitBug( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FRUIT_BUG;	
	}

	public bool BackgroundBlankFruitBugMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FRUIT_BUG_MUD;	
	}

	public bool BackgroundBlankFruitBugMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FRUIT_BUG_MUD1;	
	}

	public bool BackgroundBlankFruitBugMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FRUIT_BUG_MUD2;	
	}

	public bool BackgroundBlankFruitBugMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FRUIT_BUG_MUD3;	
	}

	public void SetBackgroundBlankFruitBug( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_FRUIT_BUG;
	}

	public bool BackgroundBlockEgg1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_EGG;
	}

	/// <summary>
	/// The first mushroom mud stage uses a BlockShape constant while stages 1 to 3 use StageData
	/// background constants; both sets are counted by GetMudNum.
	/// </summary>
	public bool BackgroundBlankMushroomMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM_MUD;	
	}

	public void SetBackgroundBlankMushroomMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM_MUD;
	}

	public bool BackgroundBlankMushroomMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_1;	
	}

	public void SetBackgroundBlankMushroomMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  StageData.BACKGROUND_MUSHROOM_MUD_1;
	}

	public bool BackgroundBlankMushroomMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_2;	
	}

	public void SetBackgroundBlankMushroomMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  StageData.BACKGROUND_MUSHROOM_MUD_2;
	}

	public bool BackgroundBlankMushroomMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == StageData.BACKGROUND_MUSHROOM_MUD_3;	
	}

	public void SetBackgroundBlankMushroomMud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  StageData.BACKGROUND_MUSHROOM_MUD_3;
	}

	public bool BackgroundBlankMushroom1Mud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD;	
	}
	
	public void SetBackgroundBlankMushroom1Mud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM1_MUD;
	}

	public bool BackgroundBlankMushroom1Mud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1;	
	}
	
	public void SetBackgroundBlankMushroom1Mud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM1_MUD1;
	}

	public bool BackgroundBlankMushroom1Mud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2;	
	}
	
	public void SetBackgroundBlankMushroom1Mud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM1_MUD2;
	}

	public bool BackgroundBlankMushroom1Mud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM1_MUD3;	
	}
	
	public void SetBackgroundBlankMushroom1Mud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM1_MUD3;
	}

	public bool BackgroundBlankMushroom2Mud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD;	
	}
	
	public void SetBackgroundBlankMushroom2Mud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM2_MUD;
	}

	public bool BackgroundBlankMushroom2Mud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1;	
	}
	
	public void SetBackgroundBlankMushroom2Mud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM2_MUD1;
	}

	public bool BackgroundBlankMushroom2Mud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2;	
	}
	
	public void SetBackgroundBlankMushroom2Mud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM2_MUD2;
	}

	public bool BackgroundBlankMushroom2Mud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3;	
	}
	
	public void SetBackgroundBlankMushroom2Mud3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_MUSHROOM2_MUD3;
	}

	public bool BackgroundFlower1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER1;	
	}

	public void SetBackgroundFlower1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_FLOWER1;
	}

	public bool BackgroundFlower2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER2;	
	}
	
	public void SetBackgroundFlower2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_FLOWER2;
	}

	public bool BackgroundFlower3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		// The third flower level is the plain BLOCK_TYPE_FLOWER type.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_FLOWER;	
	}
	
	public void SetBackgroundFlower3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] = BlockShape.BLOCK_TYPE_FLOWER;
	}

	public bool BackgroundPumpkin1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_PUMPKIN1;	
	}

	public void SetBackgroundPumpkin1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_PUMPKIN1;
	}

	public bool BackgroundPumpkin2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_PUMPKIN2;	
	}
	
	public void SetBackgroundPumpkin2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_PUMPKIN2;
	}

	public bool BackgroundPumpkin3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_PUMPKIN3;	
	}
	
	public void SetBackgroundPumpkin3( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_PUMPKIN3;
	}

	public bool BackgroundPumpkin4( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_PUMPKIN4;	
	}
	
	public void SetBackgroundPumpkin4( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_PUMPKIN4;
	}

	// chain
	public bool BackgroundChainMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		// Chain-in-mud and dchain-in-mud stages are among the mud forms that GetMudNum counts and
		// the mud clear scan in CheckVictory tests.
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN_MUD;	
	}

	public void SetBackgroundChainMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_CHAIN_MUD;
	}

	public bool BackgroundChainMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN_MUD1;	
	}
	
	public void SetBackgroundChainMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_CHAIN_MUD1;
	}

	public bool BackgroundChainMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_CHAIN_MUD2;	
	}
	
	public void SetBackgroundChainMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_CHAIN_MUD2;
	}

			// dchain
	public bool BackgroundDChainMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_DCHAIN_MUD;	
	}
	
	public void SetBackgroundDChainMud( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_DCHAIN_MUD;
	}
	
	public bool BackgroundDChainMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_DCHAIN_MUD1;	
	}
	
	public void SetBackgroundDChainMud1( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_DCHAIN_MUD1;
	}
	
	public bool BackgroundDChainMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return false;
		}
		if ( y < 0 || y >= colum ) {
			return false;
		}		
		return _stageData[x, y] == BlockShape.BLOCK_TYPE_DCHAIN_MUD2;	
	}
	
	public void SetBackgroundDChainMud2( int x, int y )
	{
		if ( x < 0 || x >= row ) {
			return;
		}
		if ( y < 0 || y >= colum ) {
			return;
		}
		_stageData[x, y] =  BlockShape.BLOCK_TYPE_DCHAIN_MUD2;
	}
	
}
