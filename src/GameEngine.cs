/*
 * Runs the match-three board: Start caches child panels and labels, allocates the cube collections
 * and reads purchase records, and Update then drives every phase one frame at a time. Most phases
 * share one pattern: a flag is raised with its frame index reset, and Update counts that index up
 * until a threshold passes and, for the pending checks, until no cube is moving. Board setup lays
 * one row per frame and then hands over to play. Reinit, fish power, splash time and random fruit
 * picking share the board arrays, the view window start row and StageManager.
 */
using System;
using System.Collections;
using UnityEngine;

// GameEngine: the board's state, prefab slots and main loop.
public partial class GameEngine : MonoBehaviour {

	/// <summary>
	/// Frames counted after GameClear before GameView hears that clearing finished; this count runs
	/// even while play is stopped.
	/// </summary>
	const int GAME_CLEAR_FRAME_COUNTS = 340;
	const int GAME_STATE_INIT = 1;
	const int GAME_STATE_PLAYING = 2;
	const string PURCHASE_TOTAL_AMT_RECORD = "PurchaseTotalAmtRecord";
	const string PURCHASE_TOTAL_TIMES_RECORD = "PurchaseTotalTimesRecord";
	const float SPEED_FACTOR_ACC = 0.1f;
	const float SPEED_MAX = 2.0f;
	public const int SuperPower_BROOM = 1;
	public const int SuperPower_LIGHTNING = 2;
	public const int SuperPower_ICESHOVEL = 3;
	public const int SuperPower_CONVERT_BLOCKS_TO_FRUITS = 4;
	const int VICTORY_PARTICLE_GAP = 60;
	/// <summary>
	/// The view window speed starts at 100 and rises by 4 each moving frame up to 240; it is
	/// multiplied by Time.deltaTime, so it is per second.
	/// </summary>
	const int VIEW_WINDOW_MOVE_INIT_SPEED = 100;
	const int VIEW_WINDOW_MOVE_SPEED_MAX = 240;
	const int VIEW_WINDOW_MOVE_ACC = 4;
	/// <summary>
	/// The switch, fruits-moving and training checks each wait more than 20 frames and then also
	/// wait until no cube moves; victory or lose waits more than 30 frames.
	/// </summary>
	const int PENDING_CHECK_FRAMES = 20;
	const int PENDING_END_FRAMES = 30;
	const int SUPER_POWER_FRAMES = 60;
	/// <summary>
	/// A reinit shrinks the cubes over 10 frames and regrows them over 10 more, 20 frames in all.
	/// </summary>
	const int REINIT_HALF_FRAMES = 10;
	const int SPLASH_TIME_GAP_FRAMES = 20;
	/// <summary>
	/// The hint appears once 5 seconds have passed since lastMatchTime with nothing moving.
	/// </summary>
	const int HINT_DELAY_SECONDS = 5;

	/// <summary>
	/// Set in Start to this component.
	/// </summary>
	static GameEngine _instance;

	// board size and tile size
	public int row = 9;
	/// <summary>
	/// row and colum bound every board loop here, and tileHeight also sets how far the panel moves
	/// for each window row.
	/// </summary>
	public int colum = 9;
	public float tileWidth = 72;
	public float tileHeight = 72;

	// prefab slots
	public GameObject cubePrefab, cubeBackgroundPrefab, cubeTestPrefab, cubePowerPrefab, cubePowerPiecePrefab;
	public GameObject fishPowerPrefab_4_1, fishPowerPrefab_4_2_1, fishPowerPrefab_4_2_2, fishPowerPrefab_c_1;
	public GameObject fishPowerPrefab_5_1, fishPowerPrefab_5_2, fishPowerPrefab_5_3, fishPowerPrefab_5_4;
	public GameObject booster2Prefab, props3PowerPrefab, props4PowerPrefab, magicPowerPiecePrefab, superPowerPiecePrefab;
	public GameObject bossBulletPrefab, pumpkinBulletPrefab, DestroyWallEffectPrefab, mudDowngradePrefab;
	public GameObject gameVictoryParticlePrefab, victorySpritePrefab, wellDownPrefab, finalCatchPrefab, myStarParticle1;
	public GameObject fireAttackEffectPrefab, waterAttackEffectPrefab, stoneAttackEffectPrefab, blackAttackEffectPrefab, lightAttackEffectPrefab;
	public GameObject woodHealEffectPrefab, starScaleOutPrefab, whiteSquareScaleOutPrefab;

	// scene objects
	public GameObject GamePanel;
	public GameObject bombButton, brushButton, fishObject;
	UIPanel _gamePanel, _backgroundPanel, _backgroundTilePanel;
	GameObject _powerPanel, _background1Panel, _gameParticleObjs;
	UILabel _fruitsNumDraggedLabel;
	UISprite _fruitNumDraggedBgSprite;

	// objects made while playing
	GameObject _cubeBackground, cubePowerObj, particleObj1, particleObj2;
	GameObject _superBombTargetCube, _trappedFruit1, _trappedFruit2;
	GameCube _lastEggScript, _powerCubeScript1, _powerCubeScript2;

	// board arrays
	int[,] _data;
	GameObject[,] _cubeData;
	GameObject[,] _backgroundBlock;
	UISprite[,] _backgroundShadowBlock;
	bool[,] backgroundBlockDestroyFlag;
	GameCube[,] cubesScriptReflection;
	int[,] cubesTypeReflection;
	bool[] shadowRowFlag, shadowColumFlag;
	ArrayList allCubes, fallingCubes;
	Queue birthQueue;
	Stack lineStack;

	// state flags
	public bool Splashing;
	bool bombPressed, destroyingCubesFlag, chuiMode, gameInitFinished, escPressed, victoryAnimingFlag;
	bool _boostAttackingFlag, _bugDestroyed, _checkFruitsMovingFlag, _checkTraningPending, _dragging, _fruitMovingFlag;
	bool _gameNewReinitFlaging, _gameReinitFlaging, _gamePause, _gamePendingV, _gamePlaying, _hintValid;
	bool _loseAnimingFlag, _newGameFlag, _output2Flag, _pendingCheckFruitsMoveFlag, _pendingCheckIfCanSwitch;
	bool _pendingGameLose, _pendingGameVictory, _powerCubesCombine, _purchaseTestFlag, _superPowerFlag;
	bool _switching, _switchingPass, _trapped1FruitSelected, _trapped2FruitSelected, _userDragFlag, _userDragMatched;
	bool _userPlayedThisRound, _victoryDialogAniming, _viewWindowSlipping, _gameClearing;
	bool _userCubesReflection = true;
	bool displayTileBgBorder = true;
	bool stage2PowerFlag = true, stage3PowerFlag = true;
	bool testCube, SJQMode, timeMode;

	// values
	int _gameState, _cubeTypeCount, _currentDiamondNum, _currentWindowStartRow, _nextDiamondPos;
	int _gameInitFrameIndex, _gameInitIndexX, _gameInitIndexY, _gameClearFrameIndex, _splashFrameIndex;
	int _gameReinitFrameIndex, _gameReinitX, _gameReinitY, _gameNewReinitFrameIndex, reinitTryTimes;
	int _pendingCheckFrameIndex, _pendingCheckFruitsFrameIndex, _pendingFrameCount, _checkTraningPendingFrameIndex, _superPowerFrameIndex;
	int _cubePower, _cubePower1Direction, _cubePowerX, _cubePowerY, _powerFlyNum;
	int _eggFlyingNum, _flyingBeansNum, flyingPropsNum, flyingBossBullet, flyingGatherBulletNum, flyingCubePowerCount;
	int fishPower5BulletNum, fishPowerDisplayCount, disType;
	int fpx1, fpx2, fpx3, fpx4, fpx5, fpy1, fpy2, fpy3, fpy4, fpy5;
	int _draggedCubeX, _draggedCubeY, _lastDragX, _lastDragY, _pressedCubeX = -1, _pressedCubeY = -1;
	int _switchingCount, _switchingCube1X, _switchingCube1Y, _switchingCube2X, _switchingCube2Y;
	int _powerCubeType1, _powerCubeType2, _superBombTargetCubeType, _superBombTargetPowerType = -1;
	int _trappedFruit1Type, _trappedFruit2Type, _selectedJewels, _selectedJewelType, totalJewels;
	int _purchaseTotalAmount, _purchaseTotalTimes;
	int chuiX = -1, chuiY = -1;
	int gatherType1, gatherType2, gatherType3, gatherType4;
	int powerAmtType1, powerAmtType2, powerAmtType3, powerAmtType4, powerAmtType5;
	int hintX, hintY, hintDirection;
	int scoreFactor = 1, scoreFactorMagic = 1, magicFactor = 1;
	public int matchCombo;
	int shadowDirect, lastShadowDirect, shadowPowerSelectedNum, cubeLineDis;
	int destroyingCubeNum, destroyingCubesFrameIndex, destroyingCubesLastIndex;
	int tileBgType = 1, viewWindowSpeed = VIEW_WINDOW_MOVE_INIT_SPEED;
	float _cubeMoveSpeed = 800f, speedFactor = 1f, lastAngle;
	Color tileBorderColor = Color.white;
	Vector3 _orignalPosition;
	DateTime _gameStartTime, backupPauseTime, destroyingTime, lastMatchTime;

	public bool BombPressed {
		get { return bombPressed; }
		set { bombPressed = value; }
	}

	bool DestroyingCubes {
		get { return destroyingCubesFlag; }
	}

	void Start () {
		_instance = this;

		// Each named child must exist under this object, since FindChild returns null for a
		// missing child and the GetComponent call after it would then throw.
		_gamePanel = transform.FindChild("GamePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		_powerPanel = transform.FindChild("PowerPanel").gameObject;
		_backgroundPanel = transform.FindChild("BackgroundPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		_backgroundTilePanel = transform.FindChild("BackgroundTilePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		_background1Panel = transform.FindChild("Background1Panel").gameObject;
		_gameParticleObjs = transform.FindChild("GameParticleObjs").gameObject;
		_fruitsNumDraggedLabel = transform.FindChild("BackgroundPanel/NOTLabel").GetComponent(typeof(UILabel)) as UILabel;
		_fruitNumDraggedBgSprite = transform.FindChild("BackgroundPanel/NOTLabelBg").GetComponent(typeof(UISprite)) as UISprite;

		// A fixed 80 by 10 grid, so SetAllCubePowerUnShadow stays in range only while row is at
		// most 80 and colum at most 10.
		_backgroundShadowBlock = new UISprite[80, 10];
		lineStack = new Stack();
		allCubes = new ArrayList();
		fallingCubes = new ArrayList();

		// Starting the clock here makes the first hint wait 5 seconds from Start.
		lastMatchTime = DateTime.Now;
		_gameStartTime = DateTime.Now;

		ReadPurchaseRecords();
	}

	void Update () {
		// Worked example: after GameClear the index rises 1, 2, ... and the notice goes out on the
		// 341st frame, when it first exceeds 340.
		if (_gameClearing && ++_gameClearFrameIndex > GAME_CLEAR_FRAME_COUNTS) {
			_gameClearing = false;
			GameView.GetInstance().NotifyGameClearFinish();
		}

		if (!_gamePlaying) {
			return;
		}

		// Everything below runs only while a game is being played.
		StageManager.GetInstance().Update();

		if (InState(GAME_STATE_INIT)) {
			GameInitStep();
		}

		if (_viewWindowSlipping) {
			ViewWindowSlipStep();
		}

		// Both reinit paths share ReinitStep, and the index is raised first, so the first step is
		// frame 1; at frame 20 it returns true, and past 20 it returns false, so each coroutine
		// starts once per run even if the flag stays set.
		if (_gameReinitFlaging && ReinitStep(++_gameReinitFrameIndex)) {
			StartCoroutine("WaitForCheckReinit");
		}

		if (_gameNewReinitFlaging && ReinitStep(++_gameNewReinitFrameIndex)) {
			// Counts how many new-reinit runs have completed.
			reinitTryTimes++;
			StartCoroutine("WaitForCheckNewReinit");
		}

		// When no swap is possible on the settled board, the board is reinitialised.
		if (_pendingCheckIfCanSwitch && ++_pendingCheckFrameIndex > PENDING_CHECK_FRAMES && !HaveMovingCubes()) {
			_pendingCheckIfCanSwitch = false;
			if (!CheckIfCanSwitch()) {
				Debug.Log("There is no swich you can do. Should restart this game!!! pending");
				GameReinit();
			}
		}

		if (_pendingCheckFruitsMoveFlag && ++_pendingCheckFruitsFrameIndex > PENDING_CHECK_FRAMES && !HaveMovingCubes()) {
			_pendingCheckFruitsMoveFlag = false;
			CheckFruitsMoving();
		}

		if (_checkTraningPending && ++_checkTraningPendingFrameIndex > PENDING_CHECK_FRAMES && !HaveMovingCubes()) {
			_checkTraningPending = false;
			MessageWindow.GetInstance().CheckNextTrainingStep();
		}

		// The super power flag clears itself 60 frames after it was raised.
		if (_superPowerFlag && ++_superPowerFrameIndex > SUPER_POWER_FRAMES) {
			_superPowerFlag = false;
		}

		// SplashTimeStep resets the index, so splashes come at most once every 21 frames and only
		// while nothing moves.
		if (Splashing && ++_splashFrameIndex > SPLASH_TIME_GAP_FRAMES && !HaveMovingCubes()) {
			SplashTimeStep();
		}

		// Victory wins if both are pending; the return skips the hint on every frame of the wait.
		if (_pendingGameVictory || _pendingGameLose) {
			if (++_pendingFrameCount > PENDING_END_FRAMES) {
				if (_pendingGameVictory) {
					_pendingGameVictory = false;
					GameView.GetInstance().StageVictory();
				} else {
					_pendingGameLose = false;
					GameView.GetInstance().StageLose();
				}
			}
			return;
		}

		// Resetting lastMatchTime here makes an idle board show a hint again only after another 5
		// seconds.
		if (gameInitFinished && _hintValid && !_gamePause && DateTime.Now.Subtract(lastMatchTime).TotalSeconds > HINT_DELAY_SECONDS && !HaveMovingCubes()) {
			lastMatchTime = DateTime.Now;
			ShowHint2();
		}
	}

	// one board row per frame falls in, then the stage starts
	private void GameInitStep() {
		_gameInitFrameIndex++;
		// Lays a whole row each frame, so a 9-row board takes frames 1 to 9, then waits for the
		// falling cubes to stop before the remaining setup runs in this order.
		if (_gameInitIndexX < row) {
			for (_gameInitIndexY = 0; _gameInitIndexY < colum; _gameInitIndexY++) {
				GameInitCubeAt(_gameInitIndexX, _gameInitIndexY);
			}
			_gameInitIndexX++;
			return;
		}
		if (HaveMovingCubes()) {
			return;
		}
		GenerateTrappedCubes();
		GamePostInit();
		ToState(GAME_STATE_PLAYING);
		CheckStartupViewWindowMove();
		//the board is laid: the HUD comes in with the stage's goal (and its tutorial, which covers the laid board)
		GameTopBannerView.GetInstance().ShowWindow();
	}

	/// <summary>
	/// Walls, blank cells that hold no fruit (including the mud variants) and cells that already
	/// have a cube get nothing.
	/// </summary>
	private void GameInitCubeAt(int xCo, int yCo) {
		StageManager sm = StageManager.GetInstance();
		if (sm.BackgroundBlockWall(xCo, yCo) || sm.BackgroundBlockBlankNoFruit(xCo, yCo)
			|| sm.BackgroundBlankNoFruitMud(xCo, yCo) || sm.BackgroundBlankNoFruitMud1(xCo, yCo)
			|| sm.BackgroundBlankNoFruitMud2(xCo, yCo) || sm.BackgroundBlankNoFruitMud3(xCo, yCo)
			|| cubesTypeReflection[xCo, yCo] > 0) {
			return;
		}

		// cells that hold an enemy, bug, egg, flower, pumpkin or pig start with that cube
		int t = sm.GetBackgroundBlockType(xCo, yCo);
		// Types 27 to 30 are folded into 26 so that they fall into the kept ranges below.
		if (t >= 27 && t <= 30) {
			t = 26;
		}
		// Background types outside the listed ranges don't become the cube; a fixed type from
		// StageData is used, or a random one when the fixed type is zero or less.
		if (!((t >= 13 && t <= 15) || t == 26 || (t >= 31 && t <= 33) || (t >= 46 && t <= 48) || (t >= 53 && t <= 57))) {
			t = StageData.GetInstance().GetFixedCubeType(xCo, yCo);
			if (t <= 0) {
				t = GenerateRandomType(xCo, yCo);
				// Rerolls at most 20 times; if the 20th type still lines up, it is kept.
				for (int i = 0; i < 20 && LinesWithFixedCubes(xCo, yCo, t); i++) {
					t = GenerateRandomType(xCo, yCo);
				}
			}
		}

		GameObject cube = Instantiate(cubePrefab) as GameObject;
		cube.transform.parent = _gamePanel.transform;
		// Setting the parent keeps the world scale, so the local scale is set back to 1
		// afterwards.
		cube.transform.localScale = new Vector3(1, 1, 1);
		SetBirthPlace(cube, xCo, yCo);

		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		cubeScript.SetGameCoordinate(xCo, yCo);
		cubeScript.StartMove(1f);
		cubeScript.SetCubeType(t, false);
		cubeScript.Trapped = sm.BackgroundBlockBlankTrappedFruit(xCo, yCo) || sm.BackgroundBlockTrappedInMudFruit(xCo, yCo);

		// The new cube is tracked both as falling and in allCubes.
		AddFalling(cube);
		allCubes.Add(cube);
		NotifyCubeBirth(cube, t, xCo, yCo);
	}

	// a random fish that would complete a line with the fixed fish still to be laid to its right or above it
	private bool LinesWithFixedCubes(int xCo, int yCo, int t) {
		StageData sd = StageData.GetInstance();
		// Worked example: t = 3 at (2,4) is rejected when fixed (2,5) is 3 and either fixed (2,6)
		// is 3 or the cube already at (2,3) is 3; the column test is the same with x.
		return (sd.GetFixedCubeType(xCo, yCo + 1) == t && (sd.GetFixedCubeType(xCo, yCo + 2) == t || GetCubeTypeEx1(xCo, yCo - 1) == t))
			|| (sd.GetFixedCubeType(xCo + 1, yCo) == t && (sd.GetFixedCubeType(xCo + 2, yCo) == t || GetCubeTypeEx1(xCo - 1, yCo) == t));
	}

	// shrink the fruits, give them new types, grow them back; true on the last frame
	private bool ReinitStep(int frame) {
		// Worked example: frame 5 gives scale 1 - 5 * 0.9 / 10 = 0.55 and frame 10 gives 0.1, when
		// the types are replaced; frame 15 gives 0.1 + 0.45 = 0.55 and frame 20 gives 1.0 and
		// returns true.
		if (frame <= REINIT_HALF_FRAMES) {
			SetAllCubesScale(1f - frame * 0.9f / REINIT_HALF_FRAMES);
		}
		if (frame == REINIT_HALF_FRAMES) {
			ReinitCubesTypes();
		}
		if (frame > REINIT_HALF_FRAMES && frame <= 2 * REINIT_HALF_FRAMES) {
			SetAllCubesScale(0.1f + (frame - REINIT_HALF_FRAMES) * 0.9f / REINIT_HALF_FRAMES);
		}
		return frame == 2 * REINIT_HALF_FRAMES;
	}

	private void ViewWindowSlipStep() {
		// Worked example: start row 3 with tileHeight 72 gives a target of -216.
		float targetY = -_currentWindowStartRow * tileHeight;
		float y = _gamePanel.transform.localPosition.y;
		float step = viewWindowSpeed * Time.deltaTime;

		// Moves one step toward the target while more than a step away, then snaps exactly onto
		// it.
		if (Mathf.Abs(targetY - y) > step) {
			SetViewWindowByY(targetY > y ? y + step : y - step);
			if (viewWindowSpeed < VIEW_WINDOW_MOVE_SPEED_MAX) {
				viewWindowSpeed += VIEW_WINDOW_MOVE_ACC;
			}
			return;
		}

		SetViewWindowByY(targetY);
		_viewWindowSlipping = false;

		// Only the first finished slide marks setup as finished and checks pig duplicates; every
		// slide then checks empty cells and matches and schedules a switch check.
		if (!gameInitFinished) {
			gameInitFinished = true;
			CheckPigDuplicate();
		}
		CheckEmptyCubeAll();
		CheckDisappearAll();

		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	// splash time: every remaining move splashes on a random fruit, then the stage is won
	private void SplashTimeStep() {
		_splashFrameIndex = 0;
		// Each call spends one move, even when no plain fruit is found; with 3 moves left, three
		// calls splash and the fourth pends victory.
		if (StageManager.GetInstance().StageMoves <= 0) {
			Splashing = false;
			GameVictoryPending();
			return;
		}
		StageManager.GetInstance().StageMoves = StageManager.GetInstance().StageMoves - 1;
		GameTopBannerView.GetInstance().UpdateMoves();

		int xCo, yCo;
		if (GetARandomFruit(out xCo, out yCo) != null) {
			DestroyCubeByPower(xCo, yCo);
			NotifySplashAt(xCo, yCo);
		}
	}

	public void NotifySplashTimeStart() {
		Splashing = true;
		_splashFrameIndex = 0;
	}

	// the cells around a splash are hit by power
	public void NotifySplashAt(int xCo, int yCo) {
		for (int i = xCo - 1; i <= xCo + 1; i++) {
			for (int j = yCo - 1; j <= yCo + 1; j++) {
				if (i != xCo || j != yCo) {
					DestroyCubeByPower(i, j);
				}
			}
		}
	}

	/// <summary>
	/// Update counts the clear frames from here.
	/// </summary>
	public void GameClear() {
		_gameClearing = true;
		_gameClearFrameIndex = 0;
	}

	/// <summary>
	/// Clears the row and column shadow flags and turns each shadow sprite fully transparent.
	/// </summary>
	public void SetAllCubePowerUnShadow() {
		for (int i = 0; i < row; i++) {
			shadowRowFlag[i] = false;
		}
		for (int j = 0; j < colum; j++) {
			shadowColumFlag[j] = false;
		}
		for (int i = 0; i < row; i++) {
			for (int j = 0; j < colum; j++) {
				if (_backgroundShadowBlock[i, j] != null) {
					_backgroundShadowBlock[i, j].color = new Color(0, 0.5f, 0.1f, 0f);
				}
			}
		}
	}

	// 4 in a line: the fish power runs along that line
	public void InvokeFishPower4At(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4) {
		// StartCoroutine by name passes no coordinates, so they go through the fp fields.
		fpx1 = x1; fpx2 = x2; fpx3 = x3; fpx4 = x4;
		fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4;
		StartCoroutine("InvokeFishPower4AtCo");
	}

	private IEnumerator InvokeFishPower4AtCo() {
		// These copies are taken before the first yield, which runs inside StartCoroutine, so a
		// later call changes only the fields and not a running display.
		int x1 = fpx1, y1 = fpy1;
		int[] xs = { fpx1, fpx2, fpx3, fpx4 };
		int[] ys = { fpy1, fpy2, fpy3, fpy4 };
		// The line is a row when the second cell shares the first cell's x; the sweep then covers
		// all colum cells of row x1, otherwise all row cells of column y1.
		bool rowLine = (fpx2 == x1);

		// Counts running fish-power displays; each one ends about 0.68 seconds later, after waits
		// of 0.08, 0.1 and 0.5 seconds.
		fishPowerDisplayCount++;

		for (int i = 0; i < 4; i++) {
			PowerEffectAt(fishPowerPrefab_4_1, xs[i], ys[i]);
		}

		yield return new WaitForSeconds(0.08f);

		// Five bubble effects and five line effects appear at the first cell, each aimed at that
		// same cell.
		for (int i = 0; i < 5; i++) {
			FishPower_4_2_2 bubbleScript = PowerEffectAt(fishPowerPrefab_4_2_2, x1, y1).GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
			bubbleScript.SetTarget(GetCubePosition(x1, y1));
			FishPower_4_2_1 lineScript = PowerEffectAt(fishPowerPrefab_4_2_1, x1, y1).GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
			lineScript.SetTarget(GetCubePosition(x1, y1));
		}

		yield return new WaitForSeconds(0.1f);

		GameCube cubeScript;
		int count = rowLine ? colum : row;
		// Every cube in the line except the first cell that holds a gathered type gets an effect
		// and one more to OutputNum.
		for (int i = 0; i < count; i++) {
			int cx = rowLine ? x1 : i;
			int cy = rowLine ? i : y1;
			if (cx == x1 && cy == y1) {
				continue;
			}
			cubeScript = GetCubeScriptWithTarget(cx, cy);
			if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType())) {
				PowerEffectAt(fishPowerPrefab_4_1, cx, cy);
				cubeScript.OutputNum += 1;
			}
		}

		yield return new WaitForSeconds(0.5f);

		fishPowerDisplayCount--;
	}

	/// <summary>
	/// The effect is parented to the power panel and placed at the cell's position; it is returned
	/// so that callers can reach its scripts.
	/// </summary>
	private GameObject PowerEffectAt(GameObject prefab, int xCo, int yCo) {
		GameObject obj = Instantiate(prefab) as GameObject;
		obj.transform.parent = _powerPanel.transform;
		obj.transform.localPosition = GetCubePosition(xCo, yCo);
		return obj;
	}

	// the element effect of a fruit type at a cell
	public void InvokeSkillMagic(int xCo, int yCo, int type) {
		// Nothing is shown when magic effects are switched off, and only types 1, 2, 5, 6 and 7
		// have an effect.
		if (!SettingManager.GetInstance().IsMagicEffectEnable()) {
			return;
		}
		switch (type) {
		case 1:
			PowerEffectAt(fireAttackEffectPrefab, xCo, yCo);
			break;
		case 2:
			PowerEffectAt(waterAttackEffectPrefab, xCo, yCo);
			break;
		case 5:
			PowerEffectAt(stoneAttackEffectPrefab, xCo, yCo);
			break;
		case 6:
			PowerEffectAt(blackAttackEffectPrefab, xCo, yCo);
			break;
		case 7:
			PowerEffectAt(lightAttackEffectPrefab, xCo, yCo);
			break;
		}
	}

	// a plain fruit in the view window, or null
	public GameObject GetARandomFruit(out int xCo, out int yCo) {
		// After 100 failed tries the cell is only the last random pick, so it is checked again;
		// the coordinates are still set when null is returned.
		GetARandomFruitCell(out xCo, out yCo);
		GameCube cubeScript = cubesScriptReflection[xCo, yCo];
		if (cubeScript == null || !IsPlainFruit(cubeScript)) {
			return null;
		}
		return cubeScript.gameObject;
	}

	/// <summary>
	/// Unlike GetARandomFruit, there is no recheck here, so the cell may be empty or hold a cube
	/// that is not a plain fruit.
	/// </summary>
	public void GetARandomFruitForBeans(out int xCo, out int yCo) {
		GetARandomFruitCell(out xCo, out yCo);
	}

	/// <summary>
	/// Like the beans version, this may return a cell that is empty or holds a cube that is not a
	/// plain fruit.
	/// </summary>
	public void GetARandomFruitForBoss(out int xCo, out int yCo) {
		GetARandomFruitCell(out xCo, out yCo);
	}

	// a random cell of the view window, holding a plain fruit when one is found
	private void GetARandomFruitCell(out int xCo, out int yCo) {
		xCo = _currentWindowStartRow;
		yCo = 0;
		for (int i = 0; i < 100; i++) {
			// Random.Range with ints excludes its maximum: start row 5 with 12 rows picks rows 5
			// to 11, and start row 0 with 9 rows picks rows 0 to 8.
			xCo = UnityEngine.Random.Range(_currentWindowStartRow, (row < _currentWindowStartRow + 9 ? row : _currentWindowStartRow + 9));
			yCo = UnityEngine.Random.Range(0, colum);
			if (cubesScriptReflection[xCo, yCo] != null && IsPlainFruit(cubesScriptReflection[xCo, yCo])) {
				return;
			}
		}
	}

	private bool IsPlainFruit(GameCube s) {
		// Enemies, eggs, pigs, bugs, chained cubes, flowers, power cubes, diamonds, cubes being
		// destroyed and trapped cubes are all excluded.
		return !(s.IsEnemyCube() || s.IsEggCube() || s.IsPigCube() || s.IsBugCube() || s.IsChained() || s.IsFlowerCube()
			|| s.IsPowerCube() || s.IsDiamondCube() || s.IsDestroying() || s.Trapped);
	}
}
