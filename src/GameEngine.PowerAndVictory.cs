/*
 * Applies power hits to board cells, fires and places the line-clearing power marker, counts items
 * in flight, toggles cube cover and drives the pending end-of-game states for the GameEngine
 * singleton. A power hit first peels one layer off a mushroom or mud background cell, guarded by
 * backgroundBlockDestroyFlag, and reaches the cube only when no background layer qualifies.
 * MoveCubePowerTo stores the power level and cell that NotifyCubePowerInvoked later reads to spawn
 * row and column pieces; after firing, the marker is destroyed and the line direction is rerolled.
 * GameVictoryPending starts a coroutine that waits for the board to settle and plays effects
 * before it sets the victory flags, while GameLosePending sets the loss flag at once if nothing is
 * moving.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Handles one power hit on cell (xCo, yCo). The row must lie in the nine-row window that
	/// starts at _currentWindowStartRow, so with a start of 4 only rows 4 to 12 are hit, and the
	/// column must be on the board. The else-if chain changes at most one background layer per
	/// call.
	/// </summary>
	public void DestroyCubeByPower(int xCo, int yCo)
	{
		if (xCo < _currentWindowStartRow || xCo >= (_currentWindowStartRow + 9))
		{
			return;
		}

		// out of board
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}

		//more white
		if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			// Setting the flag means a second hit on this cell fails every background test while
			// the flag stays true, and falls through to the cube branch at the end instead of
			// peeling another layer.
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			// A level-two mushroom becomes level one in StageManager. The sprite is then swapped
			// to match, alpha is forced back to 1, and MarkAsChanged makes NGUI redraw it.
			StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroom1";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroom1Mud";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroom1Mud1";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroom1Mud2";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroom";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroomMud";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroomMud1";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "CubeMushroomMud2";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			PlayMushroomDowngradeEffect(obj.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "cubeBackground";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			//play wall down effect
			GameObject wallDownSplash = Instantiate(DestroyWallEffectPrefab) as GameObject;
			wallDownSplash.transform.parent = _gamePanel.transform;
			// The splash sits at the sprite's position, shifted by half a tile in x and y
			// (converted through PixelDist), and 0.01 lower in z.
			wallDownSplash.transform.position = new Vector3(obj.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2,
															obj.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2,
															obj.transform.position.z - 0.01f);
			wallDownSplash.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
															  GameEngine.GetInstance().tileHeight, 1);

			// Only this branch destroys the background sprite object; the mud branches below keep
			// it and repaint it as mud.
			Destroy(obj.gameObject);
			UISprite splitMushroomSprite = wallDownSplash.GetComponent(typeof(UISprite)) as UISprite;
			splitMushroomSprite.spriteName = "splitMushroom";

			NotifyWallDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundMud(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "FruitBgMud1";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
			// Depth 10 sets the NGUI draw order of the mud sprite that stays on the board.
			obj.depth = 10;

			//play wall down effect
			GameObject wallDownSplash = Instantiate(DestroyWallEffectPrefab) as GameObject;
			wallDownSplash.transform.parent = _gamePanel.transform;
			wallDownSplash.transform.position = new Vector3(obj.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2,
															obj.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2,
															obj.transform.position.z - 0.01f);
			wallDownSplash.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
															  GameEngine.GetInstance().tileHeight, 1);
			UISprite splitMushroomSprite = wallDownSplash.GetComponent(typeof(UISprite)) as UISprite;
			splitMushroomSprite.spriteName = "splitMushroom";

			NotifyWallDestroyed(xCo, yCo, xCo, yCo);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "FruitBgMud2";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
			obj.depth = 10;

			//play wall down effect
			GameObject wallDownSplash = Instantiate(DestroyWallEffectPrefab) as GameObject;
			wallDownSplash.transform.parent = _gamePanel.transform;
			wallDownSplash.transform.position = new Vector3(obj.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2,
															obj.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2,
															obj.transform.position.z - 0.01f);
			wallDownSplash.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
															  GameEngine.GetInstance().tileHeight, 1);
			UISprite splitMushroomSprite = wallDownSplash.GetComponent(typeof(UISprite)) as UISprite;
			splitMushroomSprite.spriteName = "splitMushroom";

			NotifyWallDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);

			UISprite obj = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			obj.spriteName = "FruitBgMud3";
			obj.alpha = 1f;
			obj.MarkAsChanged();

			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
			obj.depth = 10;

			//play wall down effect
			GameObject wallDownSplash = Instantiate(DestroyWallEffectPrefab) as GameObject;
			wallDownSplash.transform.parent = _gamePanel.transform;
			wallDownSplash.transform.position = new Vector3(obj.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2,
															obj.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2,
															obj.transform.position.z - 0.01f);
			wallDownSplash.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth,
															  GameEngine.GetInstance().tileHeight, 1);
			UISprite splitMushroomSprite = wallDownSplash.GetComponent(typeof(UISprite)) as UISprite;
			splitMushroomSprite.spriteName = "splitMushroom";

			NotifyWallDestroyed(xCo, yCo, xCo, yCo);
		}
		else
		{
			// No background layer applied, so the cube itself is hit. This needs a non-negative
			// type and a script, and it skips a cube that is already being destroyed.
			if (cubesTypeReflection[xCo, yCo] >= 0 && cubesScriptReflection[xCo, yCo] != null && cubesScriptReflection[xCo, yCo].IsDestroying() == false)
			{
				cubesScriptReflection[xCo, yCo].DestroyMeByPower();
			}
		}
	}

	//func that for revive, and let a new cube has _data and _cubeData
	public void NotifyCubeReinitAtPosition(int xCo, int yCo, int t, GameObject cube)
	{
		// Bounds use the full board height row, not the visible window. Out-of-range calls are
		// ignored without an error.
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		// Both the type grid and the object grid are written, so later lookups by cell find the
		// new cube.
		_data[xCo, yCo] = t;
		_cubeData[xCo, yCo] = cube;
	}

	/// <summary>
	/// Writes only the type, with no CheckDisappear call; NotifyCubeTypeChanged is the variant that
	/// runs the check.
	/// </summary>
	public void NotifyCubeTypeChangedNoCheck(int xCo, int yCo, int t)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		_data[xCo, yCo] = t;
	}

	public void NotifyCubeTypeChanged(int xCo, int yCo, int t)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}

		// The type is stored before CheckDisappear runs, so the check sees the new value.
		_data[xCo, yCo] = t;
		this.CheckDisappear(xCo, yCo);
	}

	//safe to call InvokePower() because it is only called AFTER Disappear(), so wont mess
	private void NotifyCubePowerInvoked()
	{
		// Does nothing until MoveCubePowerTo has created the marker. When it fires, it uses the
		// stored _cubePower, _cubePowerX and _cubePowerY.
		if (this.cubePowerObj != null)
		{
			switch (_cubePower)
			{
				// Power 1 fires one line: direction 0 fires a row, and any other value fires a
				// column.
				case 1:
					if (_cubePower1Direction == 0)
					{
						InvokeRowPowerAt(_cubePowerX, _cubePowerY);
					}
					else
					{
						InvokeColumPowerAt(_cubePowerX, _cubePowerY);
					}
					break;
				case 2:
					InvokeRowPowerAt(_cubePowerX, _cubePowerY);
					InvokeColumPowerAt(_cubePowerX, _cubePowerY);
					break;
				// Power 3 fires a cross at the stored cell and a second cross at a diagonal
				// neighbour. The neighbour is x-1 when x > 0, else x+1, and the same rule applies
				// to y. For a cell at (0,0) the second cross is at (1,1); for (3,5) it is at
				// (2,4).
				case 3:
					InvokeRowPowerAt(_cubePowerX, _cubePowerY);
					InvokeColumPowerAt(_cubePowerX, _cubePowerY);
					if (_cubePowerX > 0)
					{
						if (_cubePowerY > 0)
						{
							InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
							InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
						}
						else
						{
							InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY + 1);
							InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY + 1);
						}
					}
					else
					{
						if (_cubePowerY > 0)
						{
							InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY - 1);
							InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY - 1);
						}
						else
						{
							InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
							InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
						}
					}
					break;
				// Power 4 fires crosses at three cells along one diagonal: (x-1,y-1), (x,y) and
				// (x+1,y+1).
				case 4:
					InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
					InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
					InvokeRowPowerAt(_cubePowerX, _cubePowerY);
					InvokeColumPowerAt(_cubePowerX, _cubePowerY);
					InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
					InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
					break;
			}
			// The marker is released and the direction is rerolled to 0 or 1, because the int
			// Range excludes 2. The next MoveCubePowerTo rotates its new marker from this value,
			// so the marker matches the next power-1 firing.
			Destroy(cubePowerObj);
			cubePowerObj = null;
			_cubePower1Direction = UnityEngine.Random.Range(0, 2);
		}
	}

	/// <summary>
	/// These counters are set by callers. Each Have...Flying test is true only when its count is
	/// above zero, so a negative count reads as none.
	/// </summary>
	public int EggFlyingNum {
		get {
			return this._eggFlyingNum;
		}

		set {
			_eggFlyingNum = value;
		}
	}

	public int FlyingBeansNum {
		get {
			return _flyingBeansNum;
		}

		set {
			_flyingBeansNum = value;
		}
	}

	public bool HaveBeansFlying()
	{
		if (_flyingBeansNum > 0)
		{
			return true;
		}
		return false;
	}

	public bool HaveEggFlying()
	{
		if (_eggFlyingNum > 0)
		{
			return true;
		}
		return false;
	}

	public int FlyingPropsNum {
		get {
			return flyingPropsNum;
		}

		set {
			flyingPropsNum = value;
		}
	}

	public bool HavePropsFlying()
	{
		if (flyingPropsNum > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// PowerBirth and PowerDestroy must be called in pairs; otherwise HavePowerFlying never returns
	/// to false.
	/// </summary>
	public void PowerBirth()
	{
		_powerFlyNum++;
	}

	public void PowerDestroy()
	{
		_powerFlyNum--;
	}

	public bool HavePowerFlying()
	{
		if (_powerFlyNum > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Spawns two pieces at the cell that face opposite ways: one unrotated with direction 3 and
	/// one turned 180 degrees with direction 4. While Splashing is set, each piece gets
	/// DestroyFlag.
	/// </summary>
	private void InvokeRowPowerAt(int xCo, int yCo)
	{
		GameObject myPiece = Instantiate(cubePowerPiecePrefab) as GameObject;
		myPiece.transform.parent = _gamePanel.transform;
		myPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		myPiece.transform.localPosition = GetCubePosition(xCo, yCo);
		CubePowerPieceScript pieceScript = myPiece.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
		pieceScript.SetDirection(3);
		if (Splashing)
		{
			pieceScript.DestroyFlag = true;
		}
		myPiece.name = "powerTag";

		myPiece = Instantiate(cubePowerPiecePrefab) as GameObject;
		myPiece.transform.parent = _gamePanel.transform;
		myPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		myPiece.transform.localPosition = GetCubePosition(xCo, yCo);
		myPiece.transform.Rotate(new Vector3(0, 0, 1), 180);
		pieceScript = myPiece.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
		pieceScript.SetDirection(4);
		if (Splashing)
		{
			pieceScript.DestroyFlag = true;
		}
		myPiece.name = "powerTag";
	}

	/// <summary>
	/// Column counterpart of the row method: pieces turned 90 and 270 degrees carry directions 1
	/// and 2. Both are named powerTag, like the row pieces.
	/// </summary>
	private void InvokeColumPowerAt(int xCo, int yCo)
	{
		GameObject myPiece = Instantiate(cubePowerPiecePrefab) as GameObject;
		myPiece.transform.parent = _gamePanel.transform;
		myPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		myPiece.transform.localPosition = GetCubePosition(xCo, yCo);
		myPiece.transform.Rotate(new Vector3(0, 0, 1), 90);
		CubePowerPieceScript pieceScript = myPiece.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
		pieceScript.SetDirection(1);
		myPiece.name = "powerTag";
		if (Splashing)
		{
			pieceScript.DestroyFlag = true;
		}

		myPiece = Instantiate(cubePowerPiecePrefab) as GameObject;
		myPiece.transform.parent = _gamePanel.transform;
		myPiece.transform.localScale = new Vector3(1f, 1f, 1f);
		myPiece.transform.localPosition = GetCubePosition(xCo, yCo);
		myPiece.transform.Rotate(new Vector3(0, 0, 1), 270);
		pieceScript = myPiece.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
		pieceScript.SetDirection(2);
		myPiece.name = "powerTag";
		if (Splashing)
		{
			pieceScript.DestroyFlag = true;
		}
	}

	//the cube power emitted is 3 kind of animation
	//for example: -p1- -p2- -p3- (all of them are vertical)
	private void MoveCubePowerTo(int xCo, int yCo, int power) //power 1, 2, 3
	{
		// The marker is created once and then reused. The column turn for power 1 is applied only
		// at creation, so moving an existing marker keeps whatever turn it already has.
		if (this.cubePowerObj == null)
		{
			this.cubePowerObj = Instantiate(cubePowerPrefab) as GameObject;

			if (power == 1)
			{
				if (_cubePower1Direction != 0)
				{
					this.cubePowerObj.transform.Rotate(new Vector3(0, 0, 1), 90);
				}
			}
			this.cubePowerObj.transform.parent = _gamePanel.transform;
			UISprite mySprite = this.cubePowerObj.GetComponent(typeof(UISprite)) as UISprite; //for fix power img will be 640x640
			mySprite.MakePixelPerfect();
		}
		UISprite sprite = this.cubePowerObj.GetComponent(typeof(UISprite)) as UISprite;
		// Sprite names are zero-based: power 1 shows power0, and power 4 shows power3.
		sprite.spriteName = "power" + (power - 1).ToString();
		this.cubePowerObj.transform.localPosition = GetCubePosition(xCo, yCo);
		// NotifyCubePowerInvoked reads these three fields when the power fires.
		this._cubePower = power;
		this._cubePowerX = xCo;
		this._cubePowerY = yCo;
	}

	private void NotifyCubeSelected(int xCo, int yCo)
	{
	}

	private void NotifyCubeDeselected(int xCo, int yCo)
	{
	}

	/// <summary>
	/// ppos holds flat x,y pairs. After every cube is covered, {2,3,4,5} uncovers (2,3) and (4,5).
	/// A trailing odd value is ignored, and empty cells are skipped.
	/// </summary>
	public void CoverCubesExceptPos(int[] ppos)
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;
			cubeScript.Covered = true;
		}

		for (int i=0; i<ppos.Length-1; i+=2) {
			if (this._cubeData [ppos [i], ppos [i + 1]] == null)
				continue;
			cubeScript = _cubeData[ppos[i], ppos[i + 1]].GetComponent(typeof(GameCube)) as GameCube;
			cubeScript.Covered = false;
		}
	}

	/// <summary>
	/// Covers every cube whose type differs from t. Matching cubes keep whatever Covered value they
	/// already had.
	/// </summary>
	public void CoverCubesExceptType(int t)
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;

			if(cubeScript.GetCubeType()==t)
				{
				}else {
				cubeScript.Covered = true;
			}
		}
	}

	public void UnCoverAllCubes()
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;
			cubeScript.Covered = false;
		}
	}

	public void CoverAllCubes()
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;
			cubeScript.Covered = true;
		}
	}

	/// <summary>
	/// Scans all cubes by their own coordinates rather than through _cubeData. Every cube that
	/// reports this cell is covered, and none is covered if no cube matches.
	/// </summary>
	public void CoverCube(int xCo, int yCo)
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;
			if (cubeScript.GetCOX () == xCo && cubeScript.GetCOY () == yCo) {
				cubeScript.Covered = true;
			}
		}
	}

	public void UnCoverCube(int xCo, int yCo)
	{
		GameCube cubeScript;

		foreach (GameObject myCube in allCubes)
		{
			cubeScript = myCube.GetComponent (typeof(GameCube)) as GameCube;
			if (cubeScript.GetCOX () == xCo && cubeScript.GetCOY () == yCo) {
				cubeScript.Covered = false;
			}
		}
	}

	public static GameEngine GetInstance()
	{
		return _instance;
	}

	public bool GameTimePlaying()
	{
		return _gamePlaying;
	}

	/// <summary>
	/// Arms a pending training check and restarts its frame counter from 0.
	/// </summary>
	public void CheckTrainingPending()
	{
		this._checkTraningPending = true;
		this._checkTraningPendingFrameIndex = 0;
	}

	public bool GamePendingEnd()
	{
		return _pendingGameLose || _pendingGameVictory;
	}

	/// <summary>
	/// Requests a loss. The request is dropped, not queued, if an end is already pending or if
	/// cubes or gather bullets are still moving, so callers must ask again once the board settles.
	/// </summary>
	public void GameLosePending()
	{
		if (_pendingGameLose || _pendingGameVictory)
		{
			return;
		}

		if (HaveMovingCubes())
		{
			return;
		}

		if (HaveGatherBulletFlying())
		{
			return;
		}
		_pendingFrameCount = 0;
		_pendingGameLose = true;
	}

	/// <summary>
	/// A victory overrides a pending loss by clearing it first. The request is then ignored if a
	/// victory is already pending or its animation is running.
	/// </summary>
	public void GameVictoryPending()
	{
		if (this._pendingGameLose)
		{
			this._pendingGameLose = false;
		}

		if (_pendingGameLose || _pendingGameVictory)
		{
			return;
		}

		if (this.victoryAnimingFlag)
		{
			return;
		}

		MessageWindow.GetInstance().CloseOutMovesWindow();
		// The coroutine is started by name, so StopCoroutine with the same string can end it.
		StartCoroutine("GameVictoryAnim1Co");
	}

	/// <summary>
	/// Holds victoryAnimingFlag for its whole run, so GameVictoryPending cannot start it twice. The
	/// victory flags are set only at the end.
	/// </summary>
	IEnumerator GameVictoryAnim1Co()
	{
		this.victoryAnimingFlag = true;

		Debug.Log("GameVictoryAnim1Co enter");
		// With moves left, it polls every 0.4 seconds until no cubes or gather bullets are moving,
		// then plays the full sequence. With no moves left, only the flash and the particles play.
		if (StageManager.GetInstance().StageMoves > 0)
		{
			while (HaveMovingCubes() || HaveGatherBulletFlying())
			{
				yield return new WaitForSeconds(0.4f);
			}

			//particle, sound & remaining cubes boom effect
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_VICTORY_STAR_PARTICLE, 100, 3);

			this.particleObj1 = Instantiate(myStarParticle1) as GameObject;
			this.particleObj1.transform.parent = GameView.GetInstance().transform;
			this.particleObj1.transform.localScale = new Vector3(1f, 1f, 1f);
			// Two star particles start 400 units left and right of the view centre and tween to
			// the centre in 0.5 seconds. Their completion callbacks destroy them.
			this.particleObj1.transform.localPosition = new Vector3(-400f, 0f, -80f);

			this.particleObj2 = Instantiate(myStarParticle1) as GameObject;
			this.particleObj2.transform.parent = GameView.GetInstance().transform;
			this.particleObj2.transform.localScale = new Vector3(1f, 1f, 1f);
			this.particleObj2.transform.localPosition = new Vector3(400f, 0f, -80f);

			iTween.MoveTo(this.particleObj1, iTween.Hash("position",
				new Vector3(0f, 0f, this.particleObj1.transform.localPosition.z),
				"time", 0.5f,
				"islocal", true,
				"easetype", iTween.EaseType.linear,
				"onComplete", "VictoryParticle1TweenComplete",
				"onCompleteTarget", gameObject));

			iTween.MoveTo(this.particleObj2, iTween.Hash("position",
				new Vector3(0f, 0f, this.particleObj2.transform.localPosition.z),
				"time", 0.5f,
				"islocal", true,
				"easetype", iTween.EaseType.linear,
				"onComplete", "VictoryParticle2TweenComplete",
				"onCompleteTarget", gameObject));

			// The 0.45-second wait starts the flash just before the 0.5-second tweens finish.
			yield return new WaitForSeconds(0.45f);

			//do boom flash
			BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);

			ShowVictoryParticle();

			// The effects are parented to _powerPanel, so the panel's own local position is
			// subtracted. For an unscaled, unrotated panel, this places them at (320, 400) in the
			// panel's parent space.
			float magicX = _powerPanel.transform.localPosition.x;
			float magicY = _powerPanel.transform.localPosition.y;

			GameObject obj = Instantiate(wellDownPrefab) as GameObject;
			obj.transform.parent = _powerPanel.transform;
			obj.transform.localScale = new Vector3(0f, 0f, 0f);
			obj.transform.localPosition = new Vector3(320f - magicX, 400f - magicY, 0f);
			yield return new WaitForSeconds(1.2f);

			obj = Instantiate(finalCatchPrefab) as GameObject;
			obj.transform.parent = _powerPanel.transform;
			obj.transform.localPosition = new Vector3(320f - magicX, 400f - magicY, 0f);
			yield return new WaitForSeconds(1.2f);
		}
		else
		{
			//do boom flash
			BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);

			ShowVictoryParticle();
		}

		// Resetting _pendingFrameCount starts the pending-end count afresh, as GameLosePending
		// also does.
		_pendingFrameCount = 0;
		_pendingGameVictory = true;
		_gamePendingV = true;
		this.victoryAnimingFlag = false;
	}

	/// <summary>
	/// Named as the onComplete callback in the first tween hash above; it removes the particle on
	/// arrival.
	/// </summary>
	void VictoryParticle1TweenComplete()
	{
		Destroy(this.particleObj1);
	}

	void VictoryParticle2TweenComplete()
	{
		Destroy(this.particleObj2);
	}

	// result a fruit cube that not freeze
	private GameObject GetARandomFruitR()
	{
		GameCube cubeScript;

		GameObject cubeR = null;
		// Range with int bounds excludes allCubes.Count, so the start index is always valid. With
		// no cubes, the loop never runs and null is returned.
		int idxR = UnityEngine.Random.Range(0, allCubes.Count);
		// from a random cube on, the first that qualifies (none: null)
		for (int i = 0; i < allCubes.Count && cubeR == null; i++, idxR = (idxR + 1) % allCubes.Count) {
			cubeScript = ((allCubes[idxR] as GameObject).GetComponent(typeof(GameCube))) as GameCube;
			// Rejects enemy, egg, pig, bug, chained and flower cubes, and any cube whose row lies
			// outside _currentWindowStartRow up to row. Each cube is checked at most once, because
			// the index wraps around a single time.
			if (cubeScript.IsEnemyCube() || cubeScript.IsEggCube() ||
				cubeScript.IsPigCube() || cubeScript.IsBugCube() ||
				cubeScript.IsChained() || cubeScript.IsFlowerCube() || cubeScript.GetCOX () >= row || cubeScript.GetCOX () < _currentWindowStartRow) {
				continue;
			}
			cubeR = allCubes [idxR] as GameObject;
		}
		return cubeR;
	}
}
