using UnityEngine;

public class GameCube : MonoBehaviour {

	private const int DESTROY_FRAMES = 12;
	private const int SNIFF_FRAMES = 30;
	private const float SLOW_SPEED = 0.4f;
	private const float SWITCH_SPEED = 0.6f;

	public GameObject gatherBulletPrefab;
	public GameObject trappedBulletPrefab;

	public bool Selected;
	public bool Covered;
	public bool Trapped;
	public bool MatchRowFlag;
	public bool MatchColumFlag;
	public bool PowerFruitsLiveOneStepFlag = true;
	public bool HaveDestroyedByPower;
	public int FruitScore;
	public int OutputNum = 1;
	public int PendingOutput;
	public int TrappedCredit;
	public GameCube LastEggScript;

	private int _xCo = -1;
	private int _yCo = -1;
	private int _lastX = -1;
	private int _lastY = -1;
	private int _prevX = -1;
	private int _prevY = -1;
	private int _cubeType;
	private int _powerType;
	private int _rescueCredit;

	private bool _moving;
	private bool _falling;
	private bool _reinitFlying;
	private float _speed = 1f;

	private bool _destroying;
	private bool _firePower;
	private int _destroyFrame;
	private int _destroyDelay;

	private int _sniffFrame;
	// the move in which the colour sequence last moved on: once a move
	private static int _colorSeqMove = -1;

	private bool _pressed;
	private bool _dragStarted;
	private bool _dragSent;
	private Vector2 _dragDelta;

	private UISprite _sprite;
	private Vector3 _spriteScale;

	void Awake() {
		_sprite = transform.FindChild("Sprite").GetComponent(typeof(UISprite)) as UISprite;
		_spriteScale = _sprite.transform.localScale;
	}

	void Update() {
		if (TrappedCredit > 0) {
			UpdateTrappedCredit();
		}
		if (_sniffFrame > 0) {
			_sniffFrame--;
			int f = _sniffFrame % 10;
			_sprite.transform.localPosition = new Vector3(0, (f < 5 ? f : 10 - f) * 3f, _sprite.transform.localPosition.z);
		}
		if (_destroying) {
			DestroyStep();
			return;
		}
		if (!_moving) {
			return;
		}
		Vector3 target = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
		target.z = transform.localPosition.z;
		Vector3 d = target - transform.localPosition;
		float step = GameEngine.GetInstance().GetCubeMoveSpeed() * _speed;
		if (d.magnitude <= step) {
			transform.localPosition = target;
			Arrive();
		} else {
			transform.localPosition = transform.localPosition + d.normalized * step;
		}
	}

	private void Arrive() {
		_moving = false;
		_falling = false;
		_prevX = _xCo;
		_prevY = _yCo;
		_lastX = _xCo;
		_lastY = _yCo;
		if (_reinitFlying) {
			_reinitFlying = false;
			GameEngine.GetInstance().NotifyCubeReinitAtPosition(_xCo, _yCo, _cubeType, gameObject);
			return;
		}
		GameEngine.GetInstance().CubeAtPosition(_xCo, _yCo, _cubeType, gameObject);
	}

	// ---------------- coordinates ----------------

	public int GetCOX() { return _xCo; }
	public int GetCOY() { return _yCo; }
	public int GetLastX() { return _lastX; }
	public int GetLastY() { return _lastY; }
	public int GetPrevX() { return _prevX; }
	public int GetPrevY() { return _prevY; }

	public void SetGameCoordinate(int xCo, int yCo) {
		_lastX = _xCo;
		_lastY = _yCo;
		_xCo = xCo;
		_yCo = yCo;
		if (_prevX < 0) {
			_prevX = xCo;
			_prevY = yCo;
		}
		GameEngine.GetInstance().NotifyMoveCubes(_lastX, _lastY, gameObject, _cubeType, xCo, yCo);
	}

	// ---------------- movement ----------------

	public void StartMove(float speed) {
		_speed = speed;
		_moving = true;
		_reinitFlying = GameEngine.GetInstance().IsGameReiniting();
	}

	public void StartMoveSlow() {
		StartMove(SLOW_SPEED);
	}

	public void StartMoveSwitch() {
		StartMove(SWITCH_SPEED);
	}

	public void FallOneLevel() {
		FallNLevel(1);
	}

	public void FallNLevel(int n) {
		GameEngine.GetInstance().NotifyFalling(_xCo, _yCo, gameObject);
		SetGameCoordinate(_xCo - n, _yCo);
		_falling = true;
		StartMove(1f);
	}

	public bool IsMoving() { return _moving; }
	public bool IsFalling() { return _falling; }
	public bool IsDestroying() { return _destroying; }
	public bool IsReinitFlying() { return _reinitFlying; }

	// ---------------- type and power ----------------

	public int GetCubeType() { return _cubeType; }
	public int GetPowerType() { return _powerType; }

	public void SetCubeType(int t, bool withPower) {
		_cubeType = t;
		if (!withPower) {
			_powerType = 0;
		}
		UpdateSprite();
	}

	public void ChangeCubeType(int t) {
		_cubeType = t;
		UpdateSprite();
	}

	public void ChangeToPowerCube(int p) {
		_powerType = p;
		UpdateSprite();
	}

	public void NotifyCubePowerGen(GameObject powerObj, int powerType) {
		ChangeToPowerCube(powerType);
		GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, gameObject, _prevX, _prevY);
	}

	public void NotifyCubePowerGenEx(int powerType) {
		ChangeToPowerCube(powerType);
		GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, gameObject, _prevX, _prevY);
	}

	public string GetPowerDebugMessage() {
		return "[" + _xCo + "," + _yCo + "] type=" + _cubeType + " power=" + _powerType;
	}

	private void UpdateSprite() {
		string n;
		if (IsEnemyCube()) n = "FruitE" + (16 - _cubeType);
		else if (IsBugCube()) n = "CubeBug";
		else if (IsEggCube()) n = "cubeEgg" + (_cubeType - 30);
		else if (_cubeType >= BlockShape.BLOCK_TYPE_FLOWER1 && _cubeType <= BlockShape.BLOCK_TYPE_FLOWER) n = "cubeFlower" + (_cubeType - 45);
		else if (_cubeType >= BlockShape.BLOCK_TYPE_PUMPKIN1 && _cubeType <= BlockShape.BLOCK_TYPE_PUMPKIN4) n = "cubePumpkin" + (_cubeType - 52);
		else if (IsPigCube()) n = "CubePig";
		else if (IsDiamondCube()) n = "CubeDiamond";
		else n = "Fruit" + _cubeType;
		if (_powerType > 0) n = n + "_P" + _powerType;
		_sprite.spriteName = n;
	}

	// ---------------- kinds ----------------

	public bool IsPowerCube() { return _powerType > 0; }
	public bool IsPowerSuperBomb() { return _powerType == 5 || _powerType == 6; }
	public bool IsEnemyCube() { return _cubeType >= BlockShape.BLOCK_TYPE_BOSS && _cubeType <= BlockShape.BLOCK_TYPE_RASPBERRY; }
	public bool IsBugCube() { return _cubeType == BlockShape.BLOCK_TYPE_FRUIT_BUG; }
	public bool IsEggCube() { return _cubeType >= StageData.BACKGROUND_EGG_1 && _cubeType <= StageData.BACKGROUND_EGG_3; }
	public bool IsFlowerCubeSingle() { return _cubeType >= BlockShape.BLOCK_TYPE_FLOWER1 && _cubeType <= BlockShape.BLOCK_TYPE_FLOWER; }
	public bool IsFlowerCube() { return IsFlowerCubeSingle() || (_cubeType >= BlockShape.BLOCK_TYPE_PUMPKIN1 && _cubeType <= BlockShape.BLOCK_TYPE_PUMPKIN4); }
	public bool IsPigCube() { return _cubeType == StageData.BACKGROUND_PIG; }
	public bool IsDiamondCube() { return _cubeType == BlockShape.BLOCK_TYPE_DIAMOND; }

	public bool IsChained() {
		if (_moving) {
			return false;
		}
		StageManager sm = StageManager.GetInstance();
		return sm.BackgroundBlockChain(_xCo, _yCo) || sm.BackgroundBlockDChain(_xCo, _yCo) || sm.BackgroundBlockTChain(_xCo, _yCo);
	}

	// trapped in mud (2): held in its cell; else it wanders after each move
	public int TrappedType {
		get { return StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(_xCo, _yCo) ? 2 : 1; }
	}

	// ---------------- states ----------------

	public void SetSelectedType(int t) {
		_sprite.alpha = t == 0 ? 1f : 0.7f;
	}

	public void SniffSelectJump() {
		_sniffFrame = SNIFF_FRAMES;
	}

	public void DisplaySuperPowerLightAnim() {
		_sprite.transform.localScale = _spriteScale * 1.2f;
		iTween.ScaleTo(_sprite.gameObject, iTween.Hash("scale", _spriteScale, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void OutputUpdate() {
		if (PendingOutput > OutputNum) {
			OutputNum = PendingOutput;
		}
		PendingOutput = 0;
	}

	public void TrappedRefill() {
		TrappedCredit = 0;
	}

	public void UpdateTrappedCredit() {
		if (!Trapped) {
			return;
		}
		_rescueCredit += TrappedCredit;
		TrappedCredit = 0;
		if (_rescueCredit >= StageManager.GetInstance().GetRescueCredit(1)) {
			Trapped = false;
			StageManager.GetInstance().RescueNum = 1;
			StageManager.GetInstance().SetBackgroundBlank(_xCo, _yCo);
			GameEngine.GetInstance().GenerateTrappedCubes();
			GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, gameObject, _prevX, _prevY);
			if (StageManager.GetInstance().CheckVictory()) {
				GameEngine.GetInstance().GameVictoryPending();
			}
		}
	}

	public void PendingDiamondGather() {
		BeginDestroy(0, false);
	}

	// ---------------- destruction ----------------

	public void DestroyMe(int delayFrames) {
		BeginDestroy(delayFrames, true);
	}

	public void DestoryMeNormal(int delayFrames) {
		BeginDestroy(delayFrames, true);
	}

	public void DestroyMeBySuperPower() {
		BeginDestroy(0, PowerFruitsLiveOneStepFlag);
	}

	public void DestroyMeByPower() {
		if (HaveDestroyedByPower) {
			return;
		}
		HaveDestroyedByPower = true;
		BeginDestroy(0, false);
	}

	public void DestoryMeByPowerEx() {
		BeginDestroy(0, false);
	}

	public void DestoryPig() {
		BeginDestroy(0, false);
	}

	public void DestroyMeIm() {
		_destroying = true;
		Destroy(gameObject);
	}

	private void BeginDestroy(int delayFrames, bool invokePower) {
		if (_destroying) {
			return;
		}
		GameEngine ge = GameEngine.GetInstance();
		StageManager sm = StageManager.GetInstance();
		if (IsChained()) {
			if (sm.BackgroundBlockTChain(_xCo, _yCo)) {
				sm.SetBackgroundChain2(_xCo, _yCo);
			} else if (sm.BackgroundBlockDChain(_xCo, _yCo)) {
				sm.SetBackgroundChain1(_xCo, _yCo);
			} else {
				sm.SetBackgroundBlank(_xCo, _yCo);
				ge.NotifyCubeNChained(_xCo, _yCo, _cubeType, gameObject);
			}
			return;
		}
		if (Trapped) {
			return;
		}
		if (IsEggCube() && LastEggScript == this && _cubeType < StageData.BACKGROUND_EGG_3) {
			LastEggScript = null;
			ChangeCubeType(_cubeType + 1);
			ge.NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _cubeType);
			ge.NotifyEggGrowedAt(_xCo, _yCo, gameObject, _prevX, _prevY);
			return;
		}
		_destroying = true;
		_destroyDelay = delayFrames;
		_destroyFrame = 0;
		_firePower = invokePower && IsPowerCube();
		ge.NotifyDestroying(_xCo, _yCo, gameObject);
	}

	private void DestroyStep() {
		if (_destroyDelay > 0) {
			_destroyDelay--;
			return;
		}
		if (_destroyFrame == 0 && _firePower) {
			FirePower();
		}
		_destroyFrame++;
		_sprite.transform.localScale = _spriteScale * (1f - (float)_destroyFrame / DESTROY_FRAMES);
		if (_destroyFrame < DESTROY_FRAMES) {
			return;
		}
		GameEngine ge = GameEngine.GetInstance();
		SendGather();
		SendTrappedBullet();
		StageManager sm = StageManager.GetInstance();
		if (sm.StageMode == StageManager.STAGE_MODE_COLOR_SQE && _cubeType == sm.GetColorSeqCubeType(sm.ColorSeqCount)
			&& (sm.StageMoves != _colorSeqMove || sm.ColorSeqCount == 0)) {
			_colorSeqMove = sm.StageMoves;
			sm.ColorSeqCount = sm.ColorSeqCount + 1;
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		if (FruitScore > 0) {
			GameView.GetInstance().AddScore(FruitScore);
			FloatingTextManager.GetInstance().DisplayTextAt(transform.parent, transform.localPosition.x, transform.localPosition.y, FruitScore.ToString());
		}
		if (IsDiamondCube()) {
			ge.CurrentDiamondNum = ge.CurrentDiamondNum - 1;
		}
		if (IsBugCube()) {
			ge.BugDestroyed = true;
			ge.NotifyBugDestroyed(_xCo, _yCo, gameObject, _prevX, _prevY);
		} else if (IsEnemyCube()) {
			ge.NotifyEnemyDestroyed(_xCo, _yCo, gameObject, _prevX, _prevY);
		} else {
			ge.NotifyCubeDestroyed(_xCo, _yCo, gameObject, _prevX, _prevY);
		}
		Destroy(gameObject);
	}

	private void FirePower() {
		GameEngine ge = GameEngine.GetInstance();
		if (IsPowerSuperBomb()) {
			ge.InvokePowerGemEx(_xCo, _yCo, _powerType == 6 ? (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_TIP : (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_BOMB_TYPEC, this, _cubeType);
		} else if (_powerType == 1) {
			for (int i = _xCo - 1; i <= _xCo + 1; i++) {
				for (int j = _yCo - 1; j <= _yCo + 1; j++) {
					ge.DestroyCubeByPower(i, j);
				}
			}
		} else {
			ge.NotifySplashAt(_xCo, _yCo);
		}
	}

	private void SendGather() {
		int gt = IsEggCube() ? BlockShape.BLOCK_TYPE_EGG : IsFlowerCubeSingle() ? BlockShape.BLOCK_TYPE_FLOWER : _cubeType;
		GameEngine ge = GameEngine.GetInstance();
		GameTopBannerView tb = GameTopBannerView.GetInstance();
		GameObject[] items = { tb._gatherItem1, tb._gatherItem2, tb._gatherItem3, tb._gatherItem4 };
		for (int i = 1; i <= 4; i++) {
			if (ge.GetGatherType(i) != gt) {
				continue;
			}
			GameObject go = Instantiate(gatherBulletPrefab) as GameObject;
			go.transform.parent = transform.parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = new Vector3(1, 1, 1);
			GatherBullet b = go.GetComponent(typeof(GatherBullet)) as GatherBullet;
			b.targetTransform = items[i - 1].transform;
			b.cubeType = gt;
			b.Output = IsDiamondCube() ? 1 : OutputNum;
			ge.FlyingGatherBulletNum++;
			return;
		}
	}

	// the trapped fish of this colour that the move matched gets a bullet, which gives it a credit
	private void SendTrappedBullet() {
		GameObject target = GameEngine.GetInstance().GetRandomTrappedTarget(_cubeType);
		if (target == null) {
			return;
		}
		GameObject go = Instantiate(trappedBulletPrefab) as GameObject;
		go.transform.parent = transform.parent;
		go.transform.localPosition = transform.localPosition;
		(go.GetComponent(typeof(FruitTrappedBulletScript)) as FruitTrappedBulletScript).FlyToFruit(target);
	}

	// ---------------- input ----------------

	void OnPress(bool press) {
		GameEngine ge = GameEngine.GetInstance();
		if (!press) {
			if (_dragStarted) {
				ge.NotifyCubeDragSwipeFinished(_xCo, _yCo, gameObject);
			}
			_pressed = false;
			_dragStarted = false;
			return;
		}
		if (Covered || _destroying) {
			return;
		}
		GameBottomBannerView bb = GameBottomBannerView.GetInstance();
		if (bb.Boost1Pressed) {
			ge.DestroyCubeByBooster(_xCo, _yCo);
			bb.UseBoost(1);
			bb.ResetAllBoosters();
			ge.HideGameBackgroundParticle();
			return;
		}
		if (bb.Boost2Pressed) {
			ge.InvokeMagicBoosterAt((int)BoosterStatus.MIX_TWO_ITEMS, _xCo, _yCo);
			return;
		}
		if (bb.Boost3Pressed) {
			ge.InvokeMagicBoosterAt((int)BoosterStatus.MIX_THREE_ITEMS, _xCo, _yCo, _cubeType);
			return;
		}
		if (ge.BombPressed) {
			ge.BombPressed = false;
			ge.DestroyByBomb(_cubeType);
			return;
		}
		if (ge.ChuiMode) {
			if (ge.ChuiX == _xCo && ge.ChuiY == _yCo) {
				UserManager.GetInstance().UseCorns(UserManager.GetInstance().CHUI_COST_CORNS);
				MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_DESTROY, 100, 1);
				DestroyMeByPower();
				ge.ChuiMode = false;
			} else {
				ChuiScript.GetInstance().transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -2f);
				ge.ChuiX = _xCo;
				ge.ChuiY = _yCo;
			}
			return;
		}
		_pressed = true;
		_dragSent = false;
		_dragDelta = Vector2.zero;
		ge.NotifyClickCube(_xCo, _yCo, gameObject);
	}

	void OnDrag(Vector2 delta) {
		if (!_pressed || _dragSent) {
			return;
		}
		GameEngine ge = GameEngine.GetInstance();
		if (!_dragStarted) {
			_dragStarted = true;
			ge.NotifyDragStarted(_xCo, _yCo, gameObject);
		}
		_dragDelta = _dragDelta + delta;
		float ax = Mathf.Abs(_dragDelta.x);
		float ay = Mathf.Abs(_dragDelta.y);
		if (ax < ge.tileWidth / 2 && ay < ge.tileHeight / 2) {
			return;
		}
		int direction;
		if (ax > ay) {
			direction = _dragDelta.x > 0 ? 4 : 3;
		} else {
			direction = _dragDelta.y > 0 ? 1 : 2;
		}
		_dragSent = true;
		ge.NotifyCubeDragged(_xCo, _yCo, direction, gameObject);
	}
}
