/*
 * Refills an emptied grid cell at row xCo, column yCo in one of three ways: cubes at higher row
 * indices in the same column are moved down, a diagonal neighbour slides in, or new random cubes
 * are spawned at the top of the column. FallNLevel drops the column by N rows and FallOneLevel by
 * one. After a slide, the refill of the cell the sliding cube left goes through FallOneLevel, so
 * slides can cascade. Two grids are kept: _data/_cubeData, written directly here, and
 * cubesTypeReflection/cubesScriptReflection, kept in step by the Notify methods, where a type of
 * zero or less means empty. The query helpers check bounds first, so out-of-range neighbours read
 * as empty or ineligible.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using System;

public partial class GameEngine : MonoBehaviour {

	//递归下落
	public void FallNLevel(int xCo, int yCo, int N) {
		// For the cell (xCo, yCo) this does one of three things: move eligible cubes above it down
		// N rows, slide a diagonal cube into it, or spawn up to N new cubes. haveWall and wallX
		// record the first blocker met scanning upward from xCo, and noPlan turns spawning off.
		bool haveWall = false;
		bool noPlan = false;
		int wallX = 0;

		// Nothing to refill when HaveCubeWithTargetExDestroying reports the target cell as
		// occupied.
		if (HaveCubeWithTargetExDestroying(xCo, yCo)) {
			return;
		}

		// Rows under _currentWindowStartRow are outside the active window and are never refilled;
		// IsDiamondCube uses the same lower bound.
		if (xCo < _currentWindowStartRow) {
			return;
		}

		bool debugLog = false;
		if (xCo == 3 && yCo == 3) {
			debugLog = false;
		}

		if (debugLog) {
			Debug.Log("FallNLevel  enter  [" + xCo + "," + yCo + "]");
		}

		// A blocker at a row index up to toppestRow cuts this column off from the spawn row, which
		// is what noPlan records below.
		int toppestRow = GetToppestRow();

		//找墙壁
		for (int i = xCo; i < row; i++) {
			// Rows xCo to row-1 are scanned for blockers: a wall, mud-trapped fruit, a bug, or any
			// of the three chain backgrounds. The first one fixes wallX, and any one at or under
			// toppestRow sets noPlan. Example: xCo=2, blockers at rows 4 and 7, toppestRow=8 gives
			// wallX=4 and noPlan=true.
			if (haveWall) {
				if (StageManager.GetInstance().BackgroundBlockWall(i, yCo)
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
					|| IsCubeBug(i, yCo) || StageManager.GetInstance().BackgroundBlockChain(i,yCo)
					|| StageManager.GetInstance().BackgroundBlockDChain(i, yCo) || StageManager.GetInstance().BackgroundBlockTChain(i, yCo)
				   ) {
					if (i <= toppestRow) {
						noPlan = true;//如果wall可以顶到最顶行,则不需要生成新的砖块, 单列模式
					}
				}
			} else {
				if (StageManager.GetInstance().BackgroundBlockWall(i, yCo)
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
					|| IsCubeBug(i, yCo)
					|| StageManager.GetInstance().BackgroundBlockChain(i,yCo)
					|| StageManager.GetInstance().BackgroundBlockDChain(i, yCo)
					|| StageManager.GetInstance().BackgroundBlockTChain(i, yCo)
				   ) {
					haveWall = true;
					wallX = i;
					if (i <= toppestRow) {
						noPlan = true;//如果wall可以顶到最顶行,则不需要生成新的砖块, 单列模式
					}
					if (debugLog) {
						Debug.Log("FallNLevel   find wall  [i=" + i + ",y=" + yCo + "]");
					}
				}
			}
		}
		
		bool haveSlide = false;
		int _xSlide = 0;
		int _ySlide = 0;
		int _xOriginal = 0;
		int _yOriginal = 0;
		if (debugLog) {
			Debug.Log("FallNLevel   DoNotHaveCubesAbove(xCo,yCo)=" + DoNotHaveCubesAbove(xCo, yCo));
		}
		// _sc, the slide source, and the four coordinates describe one pending slide; haveSlide
		// decides whether it is applied at the end.
		GameCube _sc = null;
		// A diamond one row up, in column yCo+1 first and then yCo-1, takes priority over every
		// other case. It is read from the reflection grid through IsDiamondCube.
		if (IsDiamondCube(xCo + 1, yCo + 1)) {
			_sc = cubesScriptReflection[xCo + 1, yCo + 1];
			haveSlide = true;
			_xSlide = xCo + 1;
			_ySlide = yCo + 1;
			_xOriginal = xCo;
			_yOriginal = yCo;
		} else if (IsDiamondCube(xCo + 1, yCo - 1)) {
			_sc = cubesScriptReflection[xCo + 1, yCo - 1];
			haveSlide = true;
			_xSlide = xCo + 1;
			_ySlide = yCo - 1;
			_xOriginal = xCo;
			_yOriginal = yCo;
		} else if (!InState(GAME_STATE_INIT) && DoNotHaveCubesAbove(xCo, yCo)) {
			int x = xCo;
			int y = yCo;
			bool left = false;
			// With int arguments, Random.Range(1, 3) returns 1 or 2, so each side is tried first
			// half of the time and the other side serves as the fallback.
			if (UnityEngine.Random.Range(1, 3) == 1) {
				left = true;
			} else {
				left = false;
			}
			if (left) {
				if (CubeValid(x + 1, y - 1)) {
					// CubeValid has just confirmed that _cubeData holds a movable cube here, so
					// the source coordinates are taken from the cube itself.
					_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (debugLog) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
					}
				} else if (CubeValid(x + 1, y + 1)) {
					_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (debugLog) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
					}
				} else {
				}
			} else {
				if (CubeValid(x + 1, y + 1)) {
					_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (debugLog) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
					}
				} else if (CubeValid(x + 1, y - 1)) {
					_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (debugLog) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
					}
				} else {
				}
			}
		} else {
			// Otherwise each cube in allCubes that is in column yCo at a higher row falls N rows.
			// Bug-trapped, bug, pig, flower and chained cubes are skipped and stay where they are.
			foreach (GameObject cube in allCubes) {
				GameCube targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if (targetScript.GetCOY() == yCo
					&& targetScript.GetCOX() > xCo) {//找xCo下面的自动下落
					if (targetScript.Trapped && targetScript.TrappedType == GameCubeType.BUG) {
						continue;
					}
					if(targetScript.IsBugCube() || targetScript.IsPigCube() || targetScript.IsFlowerCube() || targetScript.IsChained()){
						continue;
					}
					// With a blocker in the column, only cubes at or under wallX fall, and only if
					// their cell has no chain background; cubes above the blocker are held.
					if (haveWall) {
						if (targetScript.GetCOX() <= wallX && !StageManager.GetInstance().BackgroundBlockChain(targetScript.GetCOX(), targetScript.GetCOY())
						                                                          && !StageManager.GetInstance().BackgroundBlockDChain(targetScript.GetCOX(), targetScript.GetCOY())
						    && !StageManager.GetInstance().BackgroundBlockTChain(targetScript.GetCOX(), targetScript.GetCOY())) {
							int x = targetScript.GetCOX();
							int y = targetScript.GetCOY();
							// Only _data and _cubeData are cleared at the cube's old cell before
							// it is told to fall; the reflection grid is not written here.
							_data[targetScript.GetCOX(), targetScript.GetCOY()] = 0;
							_cubeData[targetScript.GetCOX(), targetScript.GetCOY()] = null;
							targetScript.FallNLevel(N);
							targetScript.StartMove(1f);

							// The cell (x, y) this cube just left is now empty. If the cell above
							// it is blocked or nothing is above it, a diagonal neighbour may slide
							// in. Each matching cube in the loop overwrites the pending slide, so
							// the last one checked is the one used.
							if (StageManager.GetInstance().BackgroundBlockWall(x + 1, y)
							    || StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(x + 1, y)
							    || IsCubeBug(x + 1, y)
							    || DoNotHaveCubesAbove(x, y)) {
								bool left = false;
								if (UnityEngine.Random.Range(1, 3) == 1) {
									left = true;
								} else {
									left = false;
								}
								if (left) {
									if (CubeValid(x + 1, y - 1)) {
										_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
										haveSlide = true;
										_xSlide = _sc.GetCOX();
										_ySlide = _sc.GetCOY();
										_xOriginal = x;
										_yOriginal = y;
										if (debugLog) {
											Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
										}
									} else if (CubeValid(x + 1, y + 1)) {
										_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
										haveSlide = true;
										_xSlide = _sc.GetCOX();
										_ySlide = _sc.GetCOY();
										_xOriginal = x;
										_yOriginal = y;
										if (debugLog) {
											Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
										}
									} else {
									}
								} else {
									if (CubeValid(x + 1, y + 1)) {
										_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
										haveSlide = true;
										_xSlide = _sc.GetCOX();
										_ySlide = _sc.GetCOY();
										_xOriginal = x;
										_yOriginal = y;
										if (debugLog) {
											Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
										}
									} else if (CubeValid(x + 1, y - 1)) {
										_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
										haveSlide = true;
										_xSlide = _sc.GetCOX();
										_ySlide = _sc.GetCOY();
										_xOriginal = x;
										_yOriginal = y;
										if (debugLog) {
											Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
										}
									} else {
									}
								}
							}
						}
						
					} else {
						// With no blocker, every eligible cube above xCo falls N rows.
						_data[targetScript.GetCOX(), targetScript.GetCOY()] = 0;
						_cubeData[targetScript.GetCOX(), targetScript.GetCOY()] = null;
						targetScript.FallNLevel(N);
						targetScript.StartMove(1f);
					}
				}
			}
		}

		// The chosen cube is given the vacated cell as its new coordinate. Its old _cubeData/_data
		// entry is cleared only if it still holds this cube, so an entry another cube has already
		// taken is kept. FallOneLevel then refills the cell the slide emptied.
		if (haveSlide) {
			_sc.SetGameCoordinate(_xOriginal, _yOriginal);
			_sc.StartMove(1f);
			if(_cubeData[_xSlide,_ySlide]!= null && _cubeData[_xSlide,_ySlide].Equals(_sc.gameObject)){
				_cubeData[_xSlide, _ySlide] = null;
				_data[_xSlide, _ySlide] = 0;
			}
			FallOneLevel(_xSlide, _ySlide);
		} else {
			// New cubes are spawned only when no slide was taken and no blocker reaches the spawn
			// rows.
			if (!noPlan) {
				// upNull counts the consecutive blocked cells from the top row downward, and
				// spawning starts just under them. Example: row=9 with walls at rows 8 and 7 gives
				// upNull=2.
				int upNull = 0;
				for (int i = row-1; i >= 0; i--) {
					if (StageManager.GetInstance().BackgroundBlockWall(i, yCo)
						|| IsCubeBug(i, yCo) 
						|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
					    || StageManager.GetInstance().BackgroundBlockChain(i, yCo)
					    || StageManager.GetInstance().BackgroundBlockDChain(i, yCo)
					    || StageManager.GetInstance().BackgroundBlockTChain(i, yCo)) {
						upNull++;
					} else {
						break;
					}
				}
				// Targets are the N rows right under the blocked top, lowest first. With row=9,
				// upNull=1 and N=3 they are rows 5, 6 and 7. A target is skipped when
				// CanTouchToppestRow(yCo) is false or the cell already holds a cube.
				for (int i = 0; i < N; i++) {
					if (GetInstance().CanTouchToppestRow(yCo) && !HaveCubeWithTarget(row-1-upNull - (N - i - 1), yCo)) {
						int r = GenerateRandomType(row-1-upNull - (N - i - 1), yCo);//重新生成
						GameObject cube = Instantiate(cubePrefab) as GameObject;//构建cube
						cube.transform.parent = _gamePanel.transform;
						cube.transform.localScale = new Vector3(1, 1, 1);

						// X is the centre of column yCo, (yCo+1)*tileWidth - tileWidth/2. If
						// GetCubePosYWithTarget returns a positive y for the cell one row lower,
						// the cube starts one tile plus 100 above it. Otherwise it starts 100
						// above the top edge of the board, row*tileHeight + tileHeight/2.
						float cubePosY = GetCubePosYWithTarget(row-1-upNull - (N - i - 1) - 1, yCo);
						if (cubePosY > 0) {
							cube.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2, cubePosY + tileHeight + 100, 0);
						} else {
							cube.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2, row * tileHeight + tileHeight / 2 + 100, 0);
						}

						GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
						// The game coordinate is the target cell, while the transform keeps the
						// raised start position set above.
						cubeScript.SetGameCoordinate(row-1-upNull - (N - i - 1), yCo);
						cubeScript.StartMove(1f);
						cubeScript.SetCubeType(r, false);//type and icon
						
						// The new cube is registered in the falling set, in allCubes and, through
						// NotifyCubeBirth, in the reflection grid at its target cell.
						AddFalling(cube);
						allCubes.Add(cube);
						NotifyCubeBirth(cube, r, row-1-upNull - (N - i - 1), yCo);
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the reflection entry at (xCo, yCo) only when its type is above zero and it still
	/// refers to this cube. An entry already taken by another cube is therefore not erased, and
	/// empty entries are left alone.
	/// </summary>
	public void NotifyDestroyCubes(int xCo, int yCo, GameObject cube)
	{
		bool debugLog = false;
		if (yCo == 0) {
			debugLog = false;
		}
		if (cubesTypeReflection[xCo, yCo] > 0 && cube.Equals(cubesScriptReflection[xCo, yCo].gameObject))
		{
			if(debugLog)Debug.Log("NotifyDestroyCubes  [" + xCo + "," + yCo + "] set to null");
			cubesTypeReflection[xCo, yCo] = 0;
			cubesScriptReflection[xCo, yCo] = null;
		}
	}

	/// <summary>
	/// Records a newly spawned cube and its type in the reflection grid, overwriting whatever the
	/// cell held.
	/// </summary>
	public void NotifyCubeBirth(GameObject cube, int cubeType, int xCo, int yCo)
	{
		bool debugLog = false;
		if (yCo == 0) {
			debugLog = false;
		}
		if (debugLog) {
			Debug.Log ("NotifyCubeBirth  [" + xCo + "," + yCo + "] set to cube  row=" + row);
		}
		cubesTypeReflection[xCo,yCo] = cubeType;
		cubesScriptReflection[xCo,yCo] = cube.GetComponent(typeof(GameCube)) as GameCube;
	}

	/// <summary>
	/// Moves a cube's reflection entry to (xCo, yCo). The old cell is cleared only when lastX and
	/// lastY are non-negative and the entry there still points at this cube, so negative last
	/// coordinates mean there is no old cell. The new cell is always written.
	/// </summary>
	public void NotifyMoveCubes(int lastX, int lastY, GameObject cube, int cubeType, int xCo, int yCo)
	{
		bool debugLog = false;
		if (yCo == 0) {
			debugLog = false;
		}
		if (lastX >= 0 && lastY >= 0 &&cubesTypeReflection[lastX, lastY] > 0 && cube.Equals(cubesScriptReflection[lastX, lastY].gameObject))
		{
			if(debugLog)Debug.Log("NotifyMoveCubes  [" + lastX + "," + lastY + "] set to null");
			cubesTypeReflection[lastX, lastY] = 0;
			cubesScriptReflection[lastX, lastY] = null;
		}
		if(debugLog)Debug.Log("NotifyMoveCubes  [" + xCo + "," + yCo + "] set to cube");
		cubesTypeReflection[xCo, yCo] = cubeType;
		cubesScriptReflection[xCo, yCo] = cube.GetComponent(typeof(GameCube)) as GameCube;
	}

	/// <summary>
	/// Returns the GameCube component at a cell of _cubeData, or null when the cell is out of
	/// bounds or empty.
	/// </summary>
	GameCube GetCubeScriptWithTarget(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return null;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return null;
		}
		if (_cubeData[xCo, yCo] == null)
		{
			return null;
		}
		GameCube script = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		
		return script;
	}

	/// <summary>
	/// True only for an in-bounds cube in _cubeData that may slide diagonally: it is not moving or
	/// being destroyed, not trapped by a bug, and not a bug, pig, flower or chained cube. The slide
	/// code relies on a true result meaning the _cubeData cell is non-null.
	/// </summary>
	bool CubeValid(int xCo, int yCo)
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
		
		GameCube script = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		if (script.IsMoving() || script.IsDestroying())
		{
			return false;
		}
		if (script.Trapped && script.TrappedType == GameCubeType.BUG) {
			return false;
		}
		if (script.IsBugCube()) {
			return false;
		}
		if (script.IsPigCube()) {
			return false;
		}
		if (script.IsFlowerCube()) {
			return false;
		}
		if (script.IsChained()) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Reads the reflection grid rather than _cubeData, and rows under _currentWindowStartRow count
	/// as out of bounds. An entry whose cube reports different coordinates is rejected, as is a
	/// moving cube, so only a diamond settled at exactly this cell gives true.
	/// </summary>
	bool IsDiamondCube(int xCo, int yCo)//针对散落状态
	{
		if (xCo < _currentWindowStartRow || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (cubesTypeReflection[xCo, yCo] <= 0)
		{
			return false;
		}
		GameCube script = cubesScriptReflection[xCo, yCo];
		if (script.GetCOX() != xCo || script.GetCOY() != yCo)
		{
			return false;
		}
		if (script.IsMoving())
		{
			return false;
		}
		if (script.GetCubeType() == BlockShape.BLOCK_TYPE_DIAMOND)
		{
			return true;
		}
		return false;
	}

	//一次下落
	public void FallOneLevel(int xCo, int yCo) {
		// Follows the same scheme as FallNLevel for one row, with four differences. The blocker
		// scan and the chained-cell skip ignore TChain. Falling cubes come from this column of the
		// reflection grid instead of allCubes. A slide returns right after its recursive refill.
		// At most one cube is spawned.
		bool haveWall = false;
		bool noPlan = false;
		int wallX = 0;
		bool DEBUG_LOG = false;
		
		if (DEBUG_LOG) {
			Debug.Log("FallOneLevel  enter  [" + xCo + "," + yCo + "]");
		}

		// An occupied, non-destroying target cell needs no refill.
		if (HaveCubeWithTargetExDestroying(xCo, yCo)) {
			return;
		}
		
		if (xCo < _currentWindowStartRow) {
			return;
		}
		
		// toppestRow again decides whether a blocker cuts the column off from spawning.
		int toppestRow = GetToppestRow();
		
		//找墙壁
		for (int i = xCo; i < row; i++) {
			// Same upward blocker scan as in FallNLevel, without the TChain check.
			if (haveWall) {
				if (StageManager.GetInstance().BackgroundBlockWall(i, yCo) || StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
				    || IsCubeBug(i, yCo)
				    || StageManager.GetInstance().BackgroundBlockChain(i,yCo) || StageManager.GetInstance().BackgroundBlockDChain(i, yCo)
				    ) {
					if (i <= toppestRow) {
						noPlan = true;//如果wall可以顶到最顶行,则不需要生成新的砖块, 单列模式
					}
				}
			} else {
				if (StageManager.GetInstance().BackgroundBlockWall(i, yCo) || StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
				    || IsCubeBug(i, yCo)
				    || StageManager.GetInstance().BackgroundBlockChain(i,yCo) || StageManager.GetInstance().BackgroundBlockDChain(i, yCo)) {
					haveWall = true;
					wallX = i;
					if (i <= toppestRow) {
						noPlan = true;//如果wall可以顶到最顶行,则不需要生成新的砖块, 单列模式
					}
					if (DEBUG_LOG) {
						Debug.Log("FallOneLevel   find wall  [i=" + i + ",y=" + yCo + "]");
					}
				}
			}
		}

		if (DEBUG_LOG) {
			Debug.Log("FallOneLevel   DoNotHaveCubesAbove(xCo,yCo)=" + DoNotHaveCubesAbove(xCo, yCo));
		}
		
		bool haveSlide = false;
		int _xSlide = 0;
		int _ySlide = 0;
		int _xOriginal = 0;
		int _yOriginal = 0;
		GameCube _sc = null;
		// A diamond one row up takes priority, in column yCo+1 first and then yCo-1.
		if (IsDiamondCube(xCo + 1, yCo + 1)) {
			_sc = cubesScriptReflection[xCo + 1, yCo + 1];
			haveSlide = true;
			_xSlide = xCo + 1;
			_ySlide = yCo + 1;
			_xOriginal = xCo;
			_yOriginal = yCo;
		} else if (IsDiamondCube(xCo + 1, yCo - 1)) {
			_sc = cubesScriptReflection[xCo + 1, yCo - 1];
			haveSlide = true;
			_xSlide = xCo + 1;
			_ySlide = yCo - 1;
			_xOriginal = xCo;
			_yOriginal = yCo;
		} else if (!InState(GAME_STATE_INIT) && DoNotHaveCubesAbove(xCo, yCo)) {
			if (DEBUG_LOG) {
				Debug.Log("FallOneLevel   Check slide");
			}
			int x = xCo;
			int y = yCo;
			bool left = false;
			if (UnityEngine.Random.Range(1, 3) == 1) {
				left = true;
			} else {
				left = false;
			}
			if (left) {
				if (CubeValid(x + 1, y - 1)) {
					_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (DEBUG_LOG) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
					}
				} else if (CubeValid(x + 1, y + 1)) {
					_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (DEBUG_LOG) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
					}
				} else {
					if (DEBUG_LOG) {
						Debug.Log("FallOneLevel   NO valid cube");
					}
				}
			} else {
				if (CubeValid(x + 1, y + 1)) {
					_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (DEBUG_LOG) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
					}
				} else if (CubeValid(x + 1, y - 1)) {
					_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
					haveSlide = true;
					_xSlide = _sc.GetCOX();
					_ySlide = _sc.GetCOY();
					_xOriginal = x;
					_yOriginal = y;
					if (DEBUG_LOG) {
						Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
					}
				} else {
					if (DEBUG_LOG) {
						Debug.Log("FallOneLevel   NO valid cube 1");
					}
				}
			}
		} else {
			// Walks the reflection grid of column yCo from xCo+1 upward. The coordinate check
			// skips entries whose cube now reports a different cell, and cubes at or beyond row.
			for (int i = xCo + 1; i < row; i++) {
				if (cubesTypeReflection[i, yCo] > 0) {
					GameCube targetScript = cubesScriptReflection[i, yCo];
					if (targetScript.GetCOY() == yCo && targetScript.GetCOX() > xCo && targetScript.GetCOX() < row) {//找xCo下面的自动下落
						if (targetScript.Trapped && targetScript.TrappedType == GameCubeType.BUG) {
							continue;
						}
						if (targetScript.IsBugCube() || targetScript.IsPigCube() || targetScript.IsFlowerCube() || targetScript.IsChained()) {
							continue;
						}
						// As in FallNLevel, a blocker limits falling to cubes at or under wallX
						// that are not on a Chain or DChain background.
						if (haveWall) {
							if (targetScript.GetCOX() <= wallX && !StageManager.GetInstance().BackgroundBlockChain(targetScript.GetCOX(), targetScript.GetCOY())
							    && !StageManager.GetInstance().BackgroundBlockDChain(targetScript.GetCOX(), targetScript.GetCOY())) {
								int x = targetScript.GetCOX();
								int y = targetScript.GetCOY();
								// The old cell is cleared in _data/_cubeData before the cube is
								// told to fall one row.
								_data[targetScript.GetCOX(), targetScript.GetCOY()] = 0;
								_cubeData[targetScript.GetCOX(), targetScript.GetCOY()] = null;
								targetScript.FallOneLevel();
								targetScript.StartMove(1f);

								// If the cell above the vacated one is blocked or nothing is above
								// it, a diagonal neighbour may slide in; the last matching cube
								// sets the pending slide.
								if (StageManager.GetInstance().BackgroundBlockWall(x + 1, y)
								    || StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(x + 1, y)
								    || IsCubeBug(x + 1, y)
								    || DoNotHaveCubesAbove(x, y)) {
									bool left = false;
									if (UnityEngine.Random.Range(1, 3) == 1) {
										left = true;
									} else {
										left = false;
									}
									if (left) {
										if (CubeValid(x + 1, y - 1)) {
											_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
											haveSlide = true;
											_xSlide = _sc.GetCOX();
											_ySlide = _sc.GetCOY();
											_xOriginal = x;
											_yOriginal = y;
											if (DEBUG_LOG) {
												Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
											}
										} else if (CubeValid(x + 1, y + 1)) {
											_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
											haveSlide = true;
											_xSlide = _sc.GetCOX();
											_ySlide = _sc.GetCOY();
											_xOriginal = x;
											_yOriginal = y;
											if (DEBUG_LOG) {
												Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
											}
										} else {
										}
									} else {
										if (CubeValid(x + 1, y + 1)) {
											_sc = _cubeData[x + 1, y + 1].GetComponent(typeof(GameCube)) as GameCube;
											haveSlide = true;
											_xSlide = _sc.GetCOX();
											_ySlide = _sc.GetCOY();
											_xOriginal = x;
											_yOriginal = y;
											if (DEBUG_LOG) {
												Debug.Log("Slide from [" + (x + 1) + "," + (y + 1) + "] to [" + x + "," + y + "]");
											}
										} else if (CubeValid(x + 1, y - 1)) {
											_sc = _cubeData[x + 1, y - 1].GetComponent(typeof(GameCube)) as GameCube;
											haveSlide = true;
											_xSlide = _sc.GetCOX();
											_ySlide = _sc.GetCOY();
											_xOriginal = x;
											_yOriginal = y;
											if (DEBUG_LOG) {
												Debug.Log("Slide from [" + (x + 1) + "," + (y - 1) + "] to [" + x + "," + y + "]");
											}
										} else {
										}
									}
								}
							}
						} else {
							// With no blocker, every eligible cube above xCo falls one row.
							_data[targetScript.GetCOX(), targetScript.GetCOY()] = 0;
							_cubeData[targetScript.GetCOX(), targetScript.GetCOY()] = null;
							targetScript.FallOneLevel();
							targetScript.StartMove(1f);
						}
					}
				}
			}
		}
		
		// Once a slide is applied the method returns, so no cube is spawned in this call; the
		// recursive FallOneLevel call handles the cell the slide emptied.
		if (haveSlide) {
			_sc.SetGameCoordinate(_xOriginal, _yOriginal);
			_sc.StartMove(1f);
			if(_cubeData[_xSlide,_ySlide]!= null && _cubeData[_xSlide,_ySlide].Equals(_sc.gameObject)){
				_cubeData[_xSlide, _ySlide] = null;
				_data[_xSlide, _ySlide] = 0;
			}
			FallOneLevel(_xSlide, _ySlide);
			return;
		}

		if (DEBUG_LOG) {
			Debug.Log ("FallOneLevel   noBirth="+noPlan);
		}

		// Here upNull counts walls, mud-trapped fruit, bugs and cubes reported by CubeChain or
		// CubeDChain, not the background chain flags used in FallNLevel.
		if (!noPlan) {//格子-wall补充新的砖块
			int upNull = 0;
			for (int i = row-1; i >= 0; i--) {
				if (StageManager.GetInstance().BackgroundBlockWall(i, yCo)
					|| CubeChain(i, yCo)
					|| CubeDChain(i, yCo)
				    || StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i, yCo)
				    || IsCubeBug(i, yCo)) {
					upNull++;
				} else {
					break;
				}
			}
			if (DEBUG_LOG) {
				Debug.Log ("FallOneLevel   count=" + upNull);
				Debug.Log ("FallOneLevel   HaveCubeWithTarget=" + HaveCubeWithTarget(row - 1 - upNull, yCo));
			}
			// Spawns one cube at row-1-upNull, for example row 8 when row=9 and upNull=0, provided
			// CanTouchToppestRow(yCo) allows it and the cell is empty.
			if (GetInstance().CanTouchToppestRow(yCo) && !HaveCubeWithTarget(row - 1 - upNull, yCo)) {
				int r = GenerateRandomType(row-1-upNull, yCo);//重新生成
				GameObject cube = Instantiate(cubePrefab) as GameObject;//构建cube
				cube.transform.parent = _gamePanel.transform;
				cube.transform.localScale = new Vector3(1, 1, 1);
				// Same start position rule as in FallNLevel: one tile plus 100 above the cube in
				// the cell below if that y is positive, else above the board's top edge.
				float cubePosY = GetCubePosYWithTarget(row-1-upNull - 1, yCo);
				if (cubePosY > 0) {
					cube.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2, cubePosY + tileHeight + 100, 0);
				} else {
					cube.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2, row * tileHeight + tileHeight / 2 + 100, 0);
				}
				GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				cubeScript.SetGameCoordinate(row-1-upNull, yCo);
				cubeScript.StartMove(1f);
				cubeScript.SetCubeType(r, false);//type and icon
				
				AddFalling(cube);
				allCubes.Add(cube);

				// The new cube must also enter the reflection grid, because the falling loop and
				// IsDiamondCube read that grid.
				NotifyCubeBirth(cube, r, row-1-upNull, yCo);
				if (DEBUG_LOG) {
					Debug.Log ("FallOneLevel  birth a cubebbbbbbb  [x="+(row-1-upNull)+",y="+yCo+"]    ");
				}
			}
		}
	}

	/// <summary>
	/// True only when an in-bounds cell of _cubeData holds a cube that is not moving; empty and
	/// out-of-range cells give false.
	/// </summary>
	public bool ISStatic(int xCo, int yCo) {
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (_cubeData[xCo, yCo] != null) {
			GameCube script = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
			if(!script.IsMoving()){
				return true;
			}
		
		}
		return false;
	}

	/// <summary>
	/// Cells out of range, with a reflection type of zero or less, or with a null script give
	/// false. With an entry, a destroying cube gives true; otherwise the result is whether _data
	/// holds -1 at the cell.
	/// </summary>
	public bool ISDestroying(int xCo, int yCo) {
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (cubesTypeReflection[xCo, yCo] <= 0) {
			return false;
		}
		if (cubesScriptReflection[xCo, yCo] == null) {
			return false;
		}
		if(cubesScriptReflection[xCo, yCo].IsDestroying())
		{
			return true;
		}
		return _data[xCo, yCo] == -1;
	}
}
