/*
 * Handles booster and special-gem effects, board-wide row and column "shadow" highlighting, and
 * credits for trapped fruit, all on the shared _cubeData grid. Effects spawn flying piece prefabs
 * under _gamePanel and pass them a target and a PowerFlag. Most effect methods ignore cells
 * outside the nine visible rows that start at _currentWindowStartRow. ShowShadowAt marks rows and
 * columns through shadowRowFlag and shadowColumFlag, and PowerShadowAt later fires row or column
 * powers on the flagged lines. The stage-gated credit methods then price the two trapped fruit
 * from the selection count and the shadow count.
 */
using UnityEngine;
using System;

public partial class GameEngine : MonoBehaviour
{
	#region Power effect Methods
	/// <summary>
	/// Sends a super-power piece from cell (x1,y1) toward a given cube object. Only the source cell
	/// is checked against the visible window; the target position comes from the cube's own
	/// GetCOX/GetCOY.
	/// </summary>
	private void SuperPowerPieceFlyFromToCube(int x1, int y1, GameObject cube)
	{
		// The window holds nine rows. With _currentWindowStartRow = 4, only rows 4 to 12 pass this
		// check.
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
		{
			return;
		}
		if (y1 < 0 || y1 >= colum)
		{
			return;
		}

		GameObject powerPiece;
		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		powerPiece = Instantiate(superPowerPiecePrefab) as GameObject;
		powerPiece.transform.parent = _gamePanel.transform;
		powerPiece.name = "SuperPower";
		powerPiece.transform.localPosition = GetCubePosition(x1, y1);
		powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		// The vector runs from the target to the source. Atan(dy/dx) gives an angle in degrees
		// between -90 and 90, so when dx is negative the code subtracts 180 to reach the other
		// half-plane. For example, (-10,-10) gives 45, then -135.
		Vector3 v3Dis = GetCubePosition(x1, y1) - GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
		if (v3Dis.x >= 0)
			powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y / v3Dis.x) * 180 / Mathf.PI);
		else
			powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y / v3Dis.x) * 180 / Mathf.PI - 180);

		SuperPowerScript powerScript = powerPiece.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
		// The piece's target and PowerFlag are copied here, so _superBombTargetPowerType must
		// already hold the wanted type when this runs.
		powerScript.TargetPos = GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
		powerScript.PowerFlag = _superBombTargetPowerType;
		powerScript.CubeObj = cube;
		powerScript.CubeBaseScript = cubeScript;
	}
	
	/// <summary>
	/// Props3 variant: the piece follows the target cube's transform, so it needs no rotation. The
	/// target cell must be inside the window and hold a cube, but the script that is attached is
	/// the cubeScript passed in, not one looked up from _cubeData.
	/// </summary>
	private void SuperPowerPieceFlyFromTo1(int x1, int y1, int x2, int y2, GameCube cubeScript)
	{
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
		{
			return;
		}
		if (x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + 9)
		{
			return;
		}
		if (y1 < 0 || y1 >= colum)
		{
			return;
		}
		if (y2 < 0 || y2 >= colum)
		{
			return;
		}
		// A null cell means there is nothing to fly to, so no piece is created.
		if (_cubeData[x2, y2] == null)
		{
			return;
		}

		GameObject powerPiece;
		powerPiece = Instantiate(props3PowerPrefab) as GameObject;
		powerPiece.transform.parent = _gamePanel.transform;
		powerPiece.name = "SuperPower";
		powerPiece.transform.localPosition = GetCubePosition(x1, y1);
		powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);

		Props3PowerScript powerScript = powerPiece.GetComponent(typeof(Props3PowerScript)) as Props3PowerScript;
		powerScript.targetTransform = cubeScript.transform;
		powerScript.PowerFlag = _superBombTargetPowerType;
		powerScript.cubeScript = cubeScript;
	}
	
	/// <summary>
	/// Same as the cube variant, except both cells are bounds-checked and the target object is read
	/// from _cubeData[x2,y2].
	/// </summary>
	private void SuperPowerPieceFlyFromTo(int x1, int y1, int x2, int y2)
	{
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
		{
			return;
		}
		if (x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + 9)
		{
			return;
		}
		if (y1 < 0 || y1 >= colum)
		{
			return;
		}
		if (y2 < 0 || y2 >= colum)
		{
			return;
		}
		if (_cubeData[x2, y2] == null)
		{
			return;
		}

		GameObject powerPiece;
		powerPiece = Instantiate(superPowerPiecePrefab) as GameObject;
		powerPiece.transform.parent = _gamePanel.transform;
		powerPiece.name = "SuperPower";
		powerPiece.transform.localPosition = GetCubePosition(x1, y1);
		powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		
		Vector3 v3Dis = GetCubePosition(x1, y1)- GetCubePosition(x2, y2);
		if(v3Dis.x >= 0)
			powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y/ v3Dis.x) * 180 / Mathf.PI);
		else
			powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y/ v3Dis.x) * 180 / Mathf.PI - 180);

		SuperPowerScript powerScript = powerPiece.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
		powerScript.TargetPos = GetCubePosition(x2, y2);
		powerScript.PowerFlag = _superBombTargetPowerType;
		powerScript.CubeObj = _cubeData[x2, y2];
	}
	
	/// <summary>
	/// Runs the booster chosen by boostIndex. Most branches spawn one flying piece per matching
	/// cube on the whole board, not just the visible window, and count each piece in
	/// FlyingPropsNum. Afterwards they reset the bottom banner boosters and the background block
	/// flags.
	/// </summary>
	public void InvokeMagicBoosterAt(int boostIndex, int xCo, int yCo, int targetType = 0)
	{
		GameObject powerPiece;
		SuperPowerScript powerScript;
		Props3PowerScript props3PowerScript;
		Props4PowerScript props4PowerScript;
		Vector3 v3Dis;
		GameCube cubeScript;

		switch (boostIndex)
		{
		case (int)BoosterStatus.MIX_ONE_ITEM_WITH_ITEM1:
			break;
		case (int)BoosterStatus.MIX_TWO_ITEMS:
			powerPiece = Instantiate(booster2Prefab) as GameObject;
			powerPiece.transform.parent = _gamePanel.transform;
			powerPiece.name = "MagicPower";
			powerPiece.transform.localPosition = new Vector3(200, -45f, 0f);
			powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);
			// The final position is the board cell (xCo, 0). It overrides the fixed coordinate
			// assigned two lines above.
			powerPiece.transform.localPosition = GetCubePosition(xCo, 0);
			
			FlyingPropsNum++;
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			ResetBackgroundBlockFlags();
			GetInstance().HideGameBackgroundParticle();
			break;
		case (int)BoosterStatus.MIX_THREE_ITEMS:
			for (int i = 0; i < row; i++)
			{
				for (int j = 0; j < colum; j++)
				{
					if (_cubeData[i, j] == null)
					{
						continue;
					}
					cubeScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
					// Only cubes of the requested targetType are hit, and super-bomb cubes are
					// skipped.
					if (cubeScript.GetCubeType() != targetType)
					{
						continue;
					}
					if (cubeScript.IsPowerSuperBomb())
					{
						continue;
					}
					powerPiece = Instantiate(props3PowerPrefab) as GameObject;
					powerPiece.transform.parent = _gamePanel.transform;
					powerPiece.name = "MagicPower";
					// Pieces start at a fixed panel coordinate and fly to each cube from there.
					powerPiece.transform.localPosition = new Vector3(430f, -45f, 0f);
					powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);

					props3PowerScript = powerPiece.GetComponent(typeof(Props3PowerScript)) as Props3PowerScript;
					props3PowerScript.targetTransform = cubeScript.transform;
					props3PowerScript.cubeScript = cubeScript;

					FlyingPropsNum++;
				}
			}
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			GameBottomBannerView.GetInstance().UseBoost((int)BoosterStatus.MIX_THREE_ITEMS);
			ResetBackgroundBlockFlags();
			GetInstance().HideGameBackgroundParticle();
			
			break;
		case (int)BoosterStatus.MIX_FOUR_ITEM:
			for (int i = 0; i < row; i++)
			{
				for (int j = 0; j < colum; j++)
				{
					if (_cubeData[i, j] == null)
					{
						continue;
					}
					cubeScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
					// A cube qualifies only if its type is in the stage's gather set and is below
					// 7.
					if (!StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()) || cubeScript.GetCubeType() >= 7)
					{
						continue;
					}
					powerPiece = Instantiate(props4PowerPrefab) as GameObject;
					powerPiece.transform.parent = _gamePanel.transform;
					powerPiece.name = "MagicPower";
					powerPiece.transform.localPosition = new Vector3(430f, -45f, 0f);
					powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);
					
					props4PowerScript = powerPiece.GetComponent(typeof(Props4PowerScript)) as Props4PowerScript;
					props4PowerScript.targetTransform = cubeScript.transform;
					// Each piece carries the rescue effect flag for the cube it reaches.
					props4PowerScript.PowerFlag = (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_RESCURE;
					props4PowerScript.cubeScript = cubeScript;
					
					FlyingPropsNum++;
				}
			}
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			GameBottomBannerView.GetInstance().UseBoost((int)BoosterStatus.MIX_FOUR_ITEM);
			ResetBackgroundBlockFlags();
			GetInstance().HideGameBackgroundParticle();
			break;
		case (int)BoosterStatus.MIX_FIVE_ITEM:
			for (int i = 0; i < row; i++)
			{
				for (int j = 0; j < colum; j++)
				{
					if (_cubeData[i, j] == null)
					{
						continue;
					}
					cubeScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
					if (!StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()) || cubeScript.GetCubeType() >= 7)
					{
						continue;
					}
					powerPiece = Instantiate(magicPowerPiecePrefab) as GameObject;
					powerPiece.transform.parent = _gamePanel.transform;
					powerPiece.name = "MagicPower";
					powerPiece.transform.localPosition = new Vector3(545f, -45f, 0f);
					powerPiece.transform.localScale = new Vector3(1f, 1f, 1f);
					
					// The rotation is taken from the fixed start point (545,-45) to the cube,
					// using the same Atan and minus-180 rule as the fly methods.
					v3Dis = powerPiece.transform.localPosition - GetCubePosition(i, j);
					if(v3Dis.x >= 0)
						powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y/ v3Dis.x) * 180 / Mathf.PI);
					else
						powerPiece.transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(v3Dis.y/ v3Dis.x) * 180 / Mathf.PI - 180);

					
					powerScript = powerPiece.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
					powerScript.TargetPos = GetCubePosition(i, j);
					powerScript.PowerFlag = (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_CROSS3X3_USE_PROPS;
					powerScript.CubeObj = _cubeData[i, j]; 
				}
			}
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			ResetBackgroundBlockFlags();
			break;
		}
	}
	
	/// <summary>
	/// Applies the effect of a special gem at (xCo,yCo). type chooses among a 3x3 blast, a tip
	/// spread, a color bomb, or a column or row power. tScript is the gem's own cube, and it
	/// receives the score value for some effects.
	/// </summary>
	public void InvokePowerGemEx(int xCo, int yCo, int type, GameCube tScript, int cubeType = -1)
	{
		GameObject powerPiece;
		switch (type)
		{
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_CORNER:
			tScript.FruitScore = 800;
			// Covers the 3x3 block centred on the gem. At an edge, the indices passed to
			// DestroyCubeByPower include positions off the board.
			for (int i = xCo - 1; i <= xCo + 1; i++)
			{
				for (int j = yCo - 1; j <= yCo + 1; j++)
				{
					DestroyCubeByPower(i, j);
				}
			}
			MessageWindow.GetInstance().CloseTrainingBanner();
			break;
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_TIP:
			GameCube cubeScript;
			foreach (GameObject cube in allCubes)
			{
				cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if (cubeScript != null)
				{
					int cx= cubeScript.GetCOX();
					int cy= cubeScript.GetCOY();
					// Every cube except super bombs and the four bomb types is targeted.
					// SuperPowerPieceFlyFromTo1 then drops any cube outside the window or missing
					// from _cubeData.
					if (!cubeScript.IsPowerSuperBomb() &&
					    cubeScript.GetCubeType() != (int)CubeTypes.CUBE_TYPE_BOMB_TYPEA && 
					    cubeScript.GetCubeType() != (int)CubeTypes.CUBE_TYPE_BOMB_TYPEB && 
					    cubeScript.GetCubeType() != (int)CubeTypes.CUBE_TYPE_BOMB_TYPEC && 
					    cubeScript.GetCubeType() != (int)CubeTypes.CUBE_TYPE_BOMB_TYPED)
					{
						SuperPowerPieceFlyFromTo1(xCo, yCo, cx, cy, cubeScript);
					}
				}
			}
			
			if (_superBombTargetCube != null)
			{
				SuperPowerPieceFlyFromToCube1(xCo, yCo, _superBombTargetCube);
			}
			
			// Starts the super-power frame sequence from frame 0.
			_superPowerFlag = true;
			_superPowerFrameIndex = 0;
			
			MessageWindow.GetInstance().CloseTrainingBanner();
			// This is reset only after the loop, because every spawned piece reads
			// _superBombTargetPowerType while it is created.
			_superBombTargetPowerType = -1;
			break;
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_BOMB_TYPEC:
			
			int targetCubeType = UnityEngine.Random.Range((int)CubeTypes.CUBE_TYPE_BEGIN, _cubeTypeCount + (int)CubeTypes.CUBE_TYPE_BEGIN);
			int cubeIndex = 0;
			tScript.FruitScore = 1500;
			
			// The color to clear is taken from the stored target cube if there is one. Otherwise
			// it is the gem's own type, which is also saved in _superBombTargetCubeType.
			if (_superBombTargetCube != null)
			{
				cubeScript = _superBombTargetCube.GetComponent(typeof(GameCube)) as GameCube;
				targetCubeType = cubeScript.GetCubeType();
			}
			else
			{
				targetCubeType = tScript.GetCubeType();
				_superBombTargetCubeType = targetCubeType;
			}
			
			foreach (GameObject cube in allCubes)
			{
				cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if (cubeScript != null)
				{
					int cx= cubeScript.GetCOX();
					int cy= cubeScript.GetCOY();
					// Only cubes of the chosen type in the visible rows are targeted. The window
					// check is repeated here because SuperPowerPieceFlyFromTo1 would reject the
					// others anyway.
					if (cubeScript.GetCubeType() == targetCubeType 
					    && !cubeScript.IsPowerSuperBomb() && cx >= _currentWindowStartRow 
					    && cx < _currentWindowStartRow + 9)
					{
						SuperPowerPieceFlyFromTo1(xCo, yCo, 
						                          cx, 
						                          cy, 
						                          cubeScript);
					}
				}
			}
			
			if (_superBombTargetCube != null)
			{
				SuperPowerPieceFlyFromToCube1(xCo, yCo, _superBombTargetCube);
			}
			
			// cubeType defaults to -1, so the gem cell is destroyed by power unless the caller
			// passes the same type as the chosen color.
			if (targetCubeType != cubeType)
			{
				cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
				cubeScript.DestroyMeByPower();
			}
			
			_superPowerFlag = true;
			_superPowerFrameIndex = 0;
			
			MessageWindow.GetInstance().CloseTrainingBanner();
			_superBombTargetPowerType = -1;
			break;
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_CROSS1X3:
			InvokeColumPowerAt(xCo, yCo);
			break;
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_CROSS3X1:
			InvokeRowPowerAt(xCo, yCo);
			break;
		case (int)SpecialEffectCubes.SPECIAL_EFFECT_CUBE_BOMB_TYPEB:
			break;
		}
	}

	#endregion
	
	
	public int TotalJewels
	{
		get
		{
			return totalJewels;
		}
	}
	public int ScoreFactor
	{
		get
		{
			return scoreFactor;
		}
	}
	
	public void NotifyGamePlayOn()
	{
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
		GirlManager.GetInstance().GamePlayOn();
	}
	
	/// <summary>
	/// Moves _gameStartTime forward by up to the time elapsed since it, which shrinks the elapsed
	/// time measured from that start. Example: 30 s elapsed and AddTime(50) clamps to 30, so the
	/// elapsed time becomes about 0.
	/// </summary>
	public void AddTime(float second)
	{
		System.DateTime now = System.DateTime.Now;
		double dif = now.Subtract(_gameStartTime).TotalMilliseconds;
		// Whole seconds elapsed, truncated. For example, 12,900 ms gives 12.
		int iSec = (int)(dif / 1000.0f);
		if (second > iSec)
			second = iSec;
		_gameStartTime = _gameStartTime.AddSeconds(second);
	}
	
	/// <summary>
	/// A move is allowed only to a cell at Manhattan distance 1 from the pressed cube, and only
	/// while a cube is pressed (both coordinates &gt;= 0). With the pressed cube at (3,4), (3,5)
	/// returns true, while (4,5) and (3,4) return false.
	/// </summary>
	private bool CheckCanMove(int xCo, int yCo)
	{
		if (_pressedCubeX == xCo && _pressedCubeY == yCo)
		{
			return false;
		}
		if (_pressedCubeX >= 0 && _pressedCubeY >= 0 && 
		    (Mathf.Abs(xCo - _pressedCubeX) + Mathf.Abs(yCo - _pressedCubeY) == 1))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Destroys every cube of type targetT and awards count squared times scoreFactor times 10. For
	/// example, 4 cubes with factor 2 give 16*2*10 = 320. The floating score text appears at the
	/// last destroyed cube.
	/// </summary>
	public void DestroyByBomb(int targetT)
	{
		bombPressed = false;
		int cubeNem = 0;
		GameCube cubeScript = null;
		GameCube fScript;
		foreach (GameObject cube in allCubes)
		{
			fScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (fScript.GetCubeType() == targetT)
			{
				fScript.DestroyMe(0);
				cubeNem++;
				cubeScript = fScript;
			}
		}
		GameView.GetInstance().AddScore(cubeNem * cubeNem * scoreFactor * 10);

		Vector3 cubePos = GetCubePosition(cubeScript.GetCOX(), cubeScript.GetCOY());
		FloatingTextManager.GetInstance().DisplayTextAt(transform, cubePos.x, cubePos.y, (cubeNem * cubeNem * scoreFactor * 10).ToString(), 2f, 0.5f);
	}
	
	/// <summary>
	/// Fires a row power at column yCo for each shadow-flagged row, and a column power at row xCo
	/// for each flagged column, then calls SetAllCubePowerUnShadow.
	/// </summary>
	public void PowerShadowAt(int xCo, int yCo)
	{
		for (int r = 0; r < row; r++)
		{
			if (IsRowPower(r))
			{
				InvokeRowPowerAt(r, yCo);
			}
		}
		for (int c = 0; c < colum; c++)
		{
			if (IsColumPower(c))
			{
				InvokeColumPowerAt(xCo, c);
			}
		}
		SetAllCubePowerUnShadow();
	}
	
	private bool IsRowPower(int r)
	{
		if (r < 0 || r >= row)
		{
			return false;
		}
		return shadowRowFlag[r];
	}
	
	private bool IsColumPower(int c)
	{
		if (c < 0 || c >= colum)
		{
			return false;
		}
		return shadowColumFlag[c];
	}
	
	/// <summary>
	/// For any in-range row this returns true, so ShowShadowAt's fallback to the opposite side is
	/// chosen only when the offset row is off the board.
	/// </summary>
	private bool HaveFruitInRow(int r)
	{
		if (r < 0 || r >= row)
		{
			return false;
		}
		
		return true;
	}
	
	private bool HaveFruitInColum(int c)
	{
		if (c < 0 || c >= colum)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns false for every input.
	/// </summary>
	private bool IsBackgroundShadow(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Credits come from the selected jewel count plus 5 per shadow power plus 1, and are 0 when
	/// nothing is selected. For example, 3 jewels with 2 shadow powers give 3+10+1 = 14.
	/// </summary>
	private int GetSelectedCredits()
	{
		if (_selectedJewels > 0)
		{
			return _selectedJewels + shadowPowerSelectedNum * 5 + 1;
		}
		return 0;
	}
	
	/// <summary>
	/// Returns a selected trapped fruit of type cType, or null. When both are selected and both
	/// match, one is picked at random.
	/// </summary>
	public GameObject GetRandomTrappedTarget(int cType)
	{
		if (_trapped1FruitSelected && _trapped2FruitSelected)
		{
			if (_trappedFruit1Type == cType && _trappedFruit2Type == cType)
			{
				// The range is 1 to 30, with 15 odd and 15 even values, so each fruit has an even
				// chance.
				int rd = UnityEngine.Random.Range(1, 31);
				if ((rd & 1) == 1)
				{
					return _trappedFruit1;
				}
				else
				{
					return _trappedFruit2;
				}
			}
			else if (_trappedFruit1Type == cType)
			{
				return _trappedFruit1;
			}
			else if (_trappedFruit2Type == cType)
			{
				return _trappedFruit2;
			}
		}
		else
		{
			if (_trapped1FruitSelected && _trappedFruit1Type == cType)
			{
				return _trappedFruit1;
			}
			else if (_trapped2FruitSelected && _trappedFruit2Type == cType)
			{
				return _trappedFruit2;
			}
			return null;
		}
		return null;
	}
	
	/// <summary>
	/// Clears both selection flags. StoreTrappedTargetsEx only ever sets them to true, so this
	/// reset has to run before a new round of stores.
	/// </summary>
	private void ResetStoreTrappedTargetsEx()
	{
		_trapped1FruitSelected = false;
		_trapped2FruitSelected = false;
	}
	
	private void StoreTrappedTargetsEx(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		if (_cubeData[xCo, yCo] == null)
		{
			return;
		}
		// Both checks run on purpose, so one cell can set either flag when it holds that trapped
		// fruit.
		if (_cubeData[xCo, yCo].Equals(_trappedFruit1))
		{
			_trapped1FruitSelected = true;
		}
		if (_cubeData[xCo, yCo].Equals(_trappedFruit2))
		{
			_trapped2FruitSelected = true;
		}
	}
	
	/// <summary>
	/// Copies each trapped fruit's Selected state into its flag. A missing fruit counts as not
	/// selected.
	/// </summary>
	private void StoreTrappedTargets()
	{
		GameCube tScript;
		if (_trappedFruit1 != null)
		{
			tScript = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.Selected)
			{
				_trapped1FruitSelected = true;
			}
			else
			{
				_trapped1FruitSelected = false;
			}
		}
		else
		{
			_trapped1FruitSelected = false;
		}
		if (_trappedFruit2 != null)
		{
			tScript = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.Selected)
			{
				_trapped2FruitSelected = true;
			}
			else
			{
				_trapped2FruitSelected = false;
			}
		}
		else
		{
			_trapped2FruitSelected = false;
		}
	}
	
	public bool IsTrappedFruitsMoving()
	{
		GameCube tScript;
		if (_trappedFruit1 != null)
		{
			tScript = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.IsMoving())
			{
				return true;
			}
		}
		if (_trappedFruit2 != null)
		{
			tScript = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.IsMoving())
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Applies only in mud or stone stages and in gather-rescue stages (in mud or not); other stage
	/// modes return at once.
	/// </summary>
	private void UpdateCubeCredits()
	{
		if (StageManager.GetInstance().StageMode != (int)StageType.STAGE_TYPE_MUD && StageManager.GetInstance().StageMode != (int)StageType.STAGE_TYPE_STONE && !StageManager.GetInstance().IsGatherRescue() && !StageManager.GetInstance().IsGatherRescueInMud())
		{
			return;
		}
		GameCube tScript;
		if (_trappedFruit1 != null)
		{
			tScript = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			tScript.UpdateTrappedCredit();
		}
		if (_trappedFruit2 != null)
		{
			tScript = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			tScript.UpdateTrappedCredit();
		}
	}
	
	/// <summary>
	/// Gives each trapped fruit its credit under the same stage rule. A selected fruit gets
	/// GetSelectedCredits, a shadowed cell gets 5 per shadow power, and any other fruit gets 0.
	/// </summary>
	private void SetCubeCredits()
	{
		if (StageManager.GetInstance().StageMode != (int)StageType.STAGE_TYPE_MUD && StageManager.GetInstance().StageMode != (int)StageType.STAGE_TYPE_STONE && !StageManager.GetInstance().IsGatherRescue() && !StageManager.GetInstance().IsGatherRescueInMud())
		{
			return;
		}
		GameCube tScript;
		if (_trappedFruit1 != null)
		{
			tScript = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.Selected)
			{
				tScript.TrappedCredit = GetSelectedCredits();
			}
			else if (IsBackgroundShadow(tScript.GetCOX(), tScript.GetCOY()))
			{
				tScript.TrappedCredit = shadowPowerSelectedNum * 5;
			}
			else
			{
				tScript.TrappedCredit = 0;
			}
			Debug.Log("SetCubeCredits  enter 1  TrappedCredit = " + tScript.TrappedCredit);
		}
		if (_trappedFruit2 != null)
		{
			tScript = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			if (tScript.Selected)
			{
				tScript.TrappedCredit = GetSelectedCredits();
			}
			else if (IsBackgroundShadow(tScript.GetCOX(), tScript.GetCOY()))
			{
				tScript.TrappedCredit = shadowPowerSelectedNum * 5;
			}
			else
			{
				tScript.TrappedCredit = 0;
			}
			Debug.Log("SetCubeCredits  enter 2  TrappedCredit = " + tScript.TrappedCredit);
		}
	}
	
	/// <summary>
	/// Rebuilds the shadow from the drag cell when no coordinate is given. The number of rows and
	/// columns marked grows with shadowPowerSelectedNum, and trapped-fruit credits are recomputed
	/// at the end.
	/// </summary>
	public void ShowShadowAt(int xCo = -1, int yCo = -1)
	{
		if (xCo < 0)
		{
			xCo = _lastDragX;
		}
		if (yCo < 0)
		{
			yCo = _lastDragY;
		}
		
		SetAllCubePowerUnShadow();
		
		// With one shadow power, the direction picks a single line: 1 means the row, anything else
		// means the column.
		if (shadowPowerSelectedNum == 1)
		{
			if (shadowDirect == 1)
			{
				SetCubePowerShadowByRow(xCo);
			}
			else
			{
				SetCubePowerShadowByColum(yCo);
			}
		}
		else if (shadowPowerSelectedNum > 1)
		{
			switch (shadowPowerSelectedNum)
			{
			case 2:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				break;
			case 3:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				// The third line follows lastShadowDirect. Rows prefer the one below (xCo+1) and
				// columns prefer the one to the left (yCo-1), and each takes the opposite side
				// only when the preferred index is off the board. For example, with row = 9 and
				// xCo = 8, row 7 is used.
				if (lastShadowDirect == 1)
				{
					if (HaveFruitInRow(xCo + 1))
					{
						SetCubePowerShadowByRow(xCo + 1);
					}
					else
					{
						SetCubePowerShadowByRow(xCo - 1);
					}
				}
				else if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				break;
			case 4:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo + 1))
				{
					SetCubePowerShadowByRow(xCo + 1);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 1);
				}
				if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				break;
			case 5:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo + 1))
				{
					SetCubePowerShadowByRow(xCo + 1);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 1);
				}
				if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				// Case 5 adds one more line at distance 2, in the direction lastShadowDirect
				// selects. Cases 6 to 8 follow the same pattern out to distance 3.
				if (lastShadowDirect == 1)
				{
					if (HaveFruitInRow(xCo + 2))
					{
						SetCubePowerShadowByRow(xCo + 2);
					}
					else
					{
						SetCubePowerShadowByRow(xCo - 2);
					}
				}
				else if (HaveFruitInColum(yCo - 2))
				{
					SetCubePowerShadowByColum(yCo - 2);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 2);
				}
				break;
			case 6:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo + 1))
				{
					SetCubePowerShadowByRow(xCo + 1);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 1);
				}
				if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				if (HaveFruitInRow(xCo + 2))
				{
					SetCubePowerShadowByRow(xCo + 2);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 2);
				}
				if (HaveFruitInColum(yCo - 2))
				{
					SetCubePowerShadowByColum(yCo - 2);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 2);
				}
				break;
			case 7:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo + 1))
				{
					SetCubePowerShadowByRow(xCo + 1);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 1);
				}
				if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				if (HaveFruitInRow(xCo + 2))
				{
					SetCubePowerShadowByRow(xCo + 2);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 2);
				}
				if (HaveFruitInColum(yCo - 2))
				{
					SetCubePowerShadowByColum(yCo - 2);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 2);
				}
				if (lastShadowDirect == 1)
				{
					if (HaveFruitInRow(xCo + 3))
					{
						SetCubePowerShadowByRow(xCo + 3);
					}
					else
					{
						SetCubePowerShadowByRow(xCo - 3);
					}
				}
				else if (HaveFruitInColum(yCo - 3))
				{
					SetCubePowerShadowByColum(yCo - 3);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 3);
				}
				break;
			case 8:
				SetCubePowerShadowByRow(xCo);
				SetCubePowerShadowByColum(yCo);
				if (HaveFruitInRow(xCo + 1))
				{
					SetCubePowerShadowByRow(xCo + 1);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 1);
				}
				if (HaveFruitInColum(yCo - 1))
				{
					SetCubePowerShadowByColum(yCo - 1);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 1);
				}
				if (HaveFruitInRow(xCo + 2))
				{
					SetCubePowerShadowByRow(xCo + 2);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 2);
				}
				if (HaveFruitInColum(yCo - 2))
				{
					SetCubePowerShadowByColum(yCo - 2);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 2);
				}
				if (HaveFruitInRow(xCo + 3))
				{
					SetCubePowerShadowByRow(xCo + 3);
				}
				else
				{
					SetCubePowerShadowByRow(xCo - 3);
				}
				if (HaveFruitInColum(yCo - 3))
				{
					SetCubePowerShadowByColum(yCo - 3);
				}
				else
				{
					SetCubePowerShadowByColum(yCo + 3);
				}
				break;
			// Nine or more shadow powers cover the whole board.
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
			case 16:
				for (int i = 0; i < row; i++)
				{
					SetCubePowerShadowByRow(i);
				}
				for (int j = 0; j < colum; j++)
				{
					SetCubePowerShadowByColum(j);
				}
				break;
			}
		}
		SetCubeCredits();
	}
	
	private bool IsSelectedCube(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (_cubeData[xCo, yCo] == null)
		{
			return false;
		}
		GameCube tScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		return tScript.Selected;
	}
	
	private bool IsPowerCube(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (_cubeData[xCo, yCo] == null)
		{
			return false;
		}
		GameCube tScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		return tScript.IsPowerCube();
	}
	
	
	/// <summary>
	/// Marks row r and shades every cell in it. Each unselected power cube found there also shades
	/// its column, which can in turn shade further rows. The flag is set before the loop, so each
	/// line is processed at most once and the chain of calls between the two methods ends.
	/// </summary>
	public void SetCubePowerShadowByRow(int r)
	{
		if (r < 0 || r >= row)
		{
			return;
		}
		if (shadowRowFlag[r])
		{
			return;
		}
		Debug.Log("SetCubePowerShadowByRow  r=" + r);
		shadowRowFlag[r] = true;
		for (int i = 0; i < colum; i++)
		{
			SetCubePowerShadow(r, i, true);
			if (IsPowerCube(r, i) && !IsSelectedCube(r, i))
			{
				SetCubePowerShadowByColum(i);
			}
		}
	}
	
	/// <summary>
	/// Column version of the row method: it shades column c and spreads into the row of each
	/// unselected power cube it finds.
	/// </summary>
	public void SetCubePowerShadowByColum(int c)
	{
		if (c < 0 || c >= colum)
		{
			return;
		}
		if (shadowColumFlag[c])
		{
			return;
		}

		Debug.Log("SetCubePowerShadowByColum  c=" + c);
		shadowColumFlag[c] = true;
		for (int i = 0; i < row; i++)
		{
			SetCubePowerShadow(i, c, true);
			if (IsPowerCube(i, c) && !IsSelectedCube(i, c))
			{
				SetCubePowerShadowByRow(i);
			}
		}
	}
	
	/// <summary>
	/// Tints the shadow overlay of the cell with a translucent green whenever a background block
	/// exists there.
	/// </summary>
	public void SetCubePowerShadow(int xCo, int yCo, bool _enable)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		if (_backgroundBlock[xCo, yCo] != null)
		{
			_backgroundShadowBlock[xCo, yCo].color = new Color(0, 0.5f, 0.1f, 0.75f);
		}
	}
	
	public void NotifyDragStarted(int xCo, int yCo, GameObject cube)
	{
	}
	
	public int SelectedJewels
	{
		get
		{
			return _selectedJewels;
		}
	}
	
	public bool Stage3PowerFlag
	{
		get
		{
			return stage3PowerFlag;
		}
	}
}
