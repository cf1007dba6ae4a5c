/*
 * Adds turn effects to the board. Bugs spread into a neighbouring cell, pigs are respawned in pig
 * stages, sun cells send magic power pieces at the fruits around them, and trapped fruits wander
 * in rescue stages. CheckFruitsMoving is the entry point: it runs once each time
 * _checkFruitsMovingFlag is set and calls bug spreading, then sun output, then the trapped-fruit
 * moves. Everything works on the shared grids _cubeData, cubesScriptReflection and
 * cubesTypeReflection, indexed [row, column]. Most scans cover only rows from
 * _currentWindowStartRow up to row.
 */
using UnityEngine;

using System;
using System.Collections;

public partial class GameEngine : MonoBehaviour 
{
	/// <summary>
	/// Tries to make target cell (tX, tY) a bug, using source cell (xCo, yCo) as the visual start.
	/// Returns true only when a bug was placed: either a new cube in an empty open cell, or an
	/// existing plain cube converted in place.
	/// </summary>
	public bool BugDuplicateToCube (int xCo, int yCo, int tX, int tY)
	{
		// Rows above _currentWindowStartRow are outside the active window and are rejected just
		// like out-of-range rows.
		if(xCo < _currentWindowStartRow || xCo >= this.row)
		{
			return false;
		}
		
		if(yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		
		if(tX < _currentWindowStartRow || tX >= this.row)
		{
			return false;
		}
		
		if(tY < 0 || tY >= this.colum)
		{
			return false;
		}
		
		GameCube gc;
		if(_cubeData[tX, tY] == null)
		{
			// An empty cell takes a new bug only when _data is 0 and its background has no wall
			// and no mushroom.
			if(_data[tX, tY] == 0 && !StageManager.GetInstance().BackgroundBlockWall(tX, tY) && !StageManager.GetInstance().BackgroundBlockMushroomAll(tX, tY))
			{
				GameObject go = Instantiate(this.cubePrefab) as GameObject;
			
				go.transform.parent = this._gamePanel.transform;
				go.transform.localScale = new Vector3(1, 1, 1);
				gc = go.GetComponent(typeof(GameCube)) as GameCube;
				// The cube's position is the source bug's cell while its game coordinate is the
				// target, and StartMoveSlow is called right after.
				gc.transform.localPosition = GetCubePosition(xCo, yCo); 
				gc.SetGameCoordinate(tX, tY);
				gc.SetCubeType(BlockShape.BLOCK_TYPE_FRUIT_BUG, false);
				gc.StartMoveSlow();
			
				// Adding it to allCubes lets later scans such as CheckBugDuplicate find the new
				// bug.
				allCubes.Add(go);
				NotifyCubeBirth(go, BlockShape.BLOCK_TYPE_FRUIT_BUG, tX, tY);
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			gc = _cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube;
			
			// Bugs, pigs, flowers, eggs, power, diamond and enemy cubes, and trapped cubes, cannot
			// become bugs.
			if(gc.IsBugCube() || gc.IsPigCube() || gc.IsFlowerCube() || gc.IsEggCube() || gc.IsPowerCube() || gc.Trapped || gc.IsDiamondCube() || gc.IsEnemyCube())
			{
				return false;
			}
			
			if (gc.IsMoving() || gc.IsDestroying() || gc.IsFalling())
			{
				return false;
			}
			
			if (gc.IsChained())
			{ 
				return false;
			}
			
			// An existing cube keeps its coordinate but is moved back to the source cell's
			// position before being turned into a bug.
			gc.transform.localPosition = GetCubePosition(xCo, yCo); 
			gc.SetCubeType(BlockShape.BLOCK_TYPE_FRUIT_BUG, false);
			gc.StartMoveSlow();
			return true;
		}
	}
	
	/// <summary>
	/// Spreads at most one bug per call. It starts at a random bug and tries each bug in turn,
	/// wrapping around; for each bug it tries all four neighbours, starting from a random
	/// direction. It returns on the first success. With 3 bugs and vp = 2 it tries bugs 2, 0, 1.
	/// </summary>
	public void CheckBugDuplicate ()
	{
		GameCube gc;
		int xCo;
		int yCo;
		ArrayList bugCubes = new ArrayList();
		
		// Once BugDestroyed is set, bugs stop spreading.
		if (this.BugDestroyed) 
		{
			return;
		}
		
		foreach(GameObject go in allCubes)
		{
			gc = go.GetComponent(typeof(GameCube)) as GameCube;
			
			if (gc.IsBugCube())
			{
				bugCubes.Add(go);	
			}
		}
		
		if(bugCubes.Count <= 0)
		{
			return;			
		}
		
		int vp = UnityEngine.Random.Range(0, bugCubes.Count);
		for(int i = 0; i < bugCubes.Count; i++)
		{
			gc = (bugCubes[vp] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			xCo = gc.GetCOX();
			yCo = gc.GetCOY();
			
			// Direction codes: 0 is y-1, 1 is y+1, 2 is x+1, 3 is x-1. Starting at dir = 2 gives
			// the order x+1, x-1, y-1, y+1.
			int dir = UnityEngine.Random.Range(0, 4);
			for(int j = 0; j < 4; j++)
			{
				switch(dir)
				{
				case 0:
					if(BugDuplicateToCube(xCo, yCo, xCo, yCo - 1))
					{
						return;
					}
					break;
				case 1:
					if(BugDuplicateToCube(xCo, yCo, xCo, yCo + 1))
					{
						return;
					}
					break;
				case 2:
					if(BugDuplicateToCube(xCo, yCo, xCo + 1, yCo))
					{
						return;
					}
					break;
				case 3:
					if(BugDuplicateToCube(xCo, yCo, xCo - 1, yCo))
					{
						return;
					}						
					break;
				}
				
				dir++;
				if(dir >= 4)
					dir = 0;
			}
			
			vp++;
			if(vp >= bugCubes.Count)
			{
				vp = 0;
			}
		}
	}
		
	/// <summary>
	/// A cell counts as fruit when it is inside the whole grid, including rows before the window,
	/// and holds a cube whose type is at most 7.
	/// </summary>
	public bool IsValidFruit(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
		{
			return false;
		}
		
		if(yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		
		if(cubesScriptReflection[xCo, yCo] == null)
		{
			return false;
		}
		
		// Types 0 through 7 are accepted; anything higher is not fruit here.
		if(cubesScriptReflection[xCo, yCo].GetCubeType() <= 7)
		{
			return true;			
		}
		
		return false;
	}
		
	public bool HavePigs()
	{
		// Returns false while cubes are being destroyed or the game is reinitialising, whether or
		// not pigs are present.
		if(DestroyingCubes)
		{
			return false;
		}
		
		if (IsGameReiniting())
		{
			return false;
		}
		
		if(StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_PIG)
		{
			return false;
		}
		
		for (int i = _currentWindowStartRow; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				// A pig is counted only when the type grid is positive and a script is present for
				// that cell.
				if(cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] != null && cubesScriptReflection[i, j].IsPigCube())
				{
					return true;
				}
			}
		}	
		
		return false;
	}
	
	public void DestoryAllPigs()
	{	
		// Only pig-mode stages have pigs; otherwise nothing is done.
		if (StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_PIG) 
		{
			return;
		}
		
		for (int i = _currentWindowStartRow; i < this.row; i++) 
		{
			for (int j = 0; j < this.colum; j++) 
			{
				if(cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] != null && cubesScriptReflection[i, j].IsPigCube())
				{
					cubesScriptReflection[i, j].DestoryPig();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Respawns pigs only when none are left in the window.
	/// </summary>
	public void CheckPigDuplicate()
	{
		if(StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_PIG)
		{
			return;
		}
		
		if(HavePigs())
		{
			return;
		}
		
		int count = 0;
		// count is the smaller of 3 and the pigs still needed. With PigTarget 10: PigNum 8 gives
		// 2, PigNum 5 gives 3.
		if (StageManager.GetInstance().PigNum + 3 > StageManager.GetInstance().PigTarget) {
			count = StageManager.GetInstance().PigTarget - StageManager.GetInstance().PigNum;
		} else {
			count = 3;
		}
		
		for (int i = 0; i < count; ++i) {
			int randomCOX;
			int randomCOY;
			GameObject fruit = GetARandomFruit (out randomCOX, out randomCOY);
			GameCube gc = fruit.GetComponent (typeof(GameCube)) as GameCube;
			// The fruit is shifted 20 units down in local y before it becomes a pig and
			// StartMoveSlow is called.
			gc.transform.localPosition = new Vector3 (gc.transform.localPosition.x, gc.transform.localPosition.y - 20f, gc.transform.localPosition.z);
			gc.SetCubeType (StageData.BACKGROUND_PIG, false);
			gc.StartMoveSlow ();
		}
	}
	
	/// <summary>
	/// For every sun background cell, scans its 3x3 neighbourhood. Each valid fruit other than the
	/// sun cell itself gets one magic power piece, which starts at the sun. IsValidFruit rejects
	/// neighbours off the board.
	/// </summary>
	public void CheckSunOutput()
	{
		for(int i = 0; i < row; ++i)
		{
			for(int j = 0; j < colum; ++j)
			{
				if(StageManager.GetInstance().BackgroundSun(i, j))
				{
					for(int m = i - 1; m <= i + 1; ++m)
					{
						for(int n = j - 1; n <= j + 1; ++n)
						{
							if(IsValidFruit(m, n))
							{
								if(m != i || n!= j)
								{
									GameObject go = Instantiate(this.magicPowerPiecePrefab) as GameObject;
									go.transform.parent = this._gamePanel.transform;
									go.name = "MagicPower";
									go.transform.localPosition = GetCubePosition(i, j) ;
									go.transform.localScale = new Vector3(1, 1, 1);
				
									// delta points from the target to the sun. Its angle in
									// degrees comes from atan(dy/dx), with 180 subtracted when dx
									// is negative to reach the other half-plane. A target straight
									// right of the sun has dx < 0 and dy = 0, giving -180. A
									// vertical neighbour has dx = 0, so dy/dx is infinite and Atan
									// gives ±90.
									Vector3 delta = go.transform.localPosition - GetCubePosition(m, n) ;
									if(delta.x >= 0)
									{
										go.transform.Rotate(new Vector3(0,0,1), Mathf.Atan(delta.y / delta.x) * 180 / Mathf.PI);
									}
									else
									{
										go.transform.Rotate(new Vector3(0,0,1), Mathf.Atan(delta.y / delta.x) * 180 / Mathf.PI - 180);
									}
				
									SuperPowerScript powerScript = go.GetComponent(typeof(SuperPowerScript)) as SuperPowerScript;
									powerScript.TargetPos = GetCubePosition(m, n) ;
									powerScript.PowerFlag = 6;
									// The piece is told the target position and the cube object in
									// the target cell.
									powerScript.CubeObj = _cubeData[m, n];
								}
							}
						}
					}
				}
			}
		}
	}
		
	public void CheckFruitsMoving()
	{
		if(!_checkFruitsMovingFlag)
		{
			return;
		}
		
		// The flag is cleared first, so the checks below run once per setting of the flag.
		_checkFruitsMovingFlag = false;
		CheckBugDuplicate();
		CheckSunOutput();

		// The trapped-fruit moves run only in rescue mode or gather-rescue stages; bugs and suns
		// are handled in every mode.
		if((StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_RESCUE) && (!StageManager.GetInstance().IsGatherRescue()))
		{
			return;
		}
		
		GameCube gc;
				
		if(_trappedFruit1 != null)
		{
			gc = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			// Range(1, 5) on ints yields 1 to 4: 1 is y-1, 2 is x+1, 3 is y+1, 4 is x-1. All four
			// are tried in rotating order, and setting i = 10 ends the loop after the first move.
			int dir = UnityEngine.Random.Range(1, 5);

			for(int i = 0; i < 4; ++i)
			{
				switch(dir)
				{
				case 1:
					if(CheckFruitCanMoveTo(gc.GetCOX(), gc.GetCOY() - 1))
					{
						MoveFruitsTo(_trappedFruit1, gc.GetCOX(), gc.GetCOY() - 1);
						i = 10;
					}
					break;
				case 2:
					if(CheckFruitCanMoveTo(gc.GetCOX() + 1, gc.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit1, gc.GetCOX() + 1, gc.GetCOY());
						i = 10;
					}
					break;
				case 3:
					if(CheckFruitCanMoveTo(gc.GetCOX(), gc.GetCOY() + 1))
					{
						MoveFruitsTo(_trappedFruit1, gc.GetCOX(), gc.GetCOY() + 1);
						i = 10;
					}
					break;
				case 4:
					if(CheckFruitCanMoveTo(gc.GetCOX() - 1, gc.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit1, gc.GetCOX() - 1, gc.GetCOY());
						i = 10;
					}
					break;
				}
				
				dir++;
				if(dir > 4)
				{
					dir = 1;
				}
			}
		}
			
		// The second trapped fruit picks its own random direction and moves independently of the
		// first.
		if(_trappedFruit2 != null)
		{
			gc = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			int dir = UnityEngine.Random.Range(1, 5);
				
			for(int i = 0; i < 4; ++i)
			{
				switch(dir)
				{
				case 1:
					if(CheckFruitCanMoveTo(gc.GetCOX(), gc.GetCOY() - 1))
					{
						MoveFruitsTo(_trappedFruit2, gc.GetCOX(), gc.GetCOY() - 1);
						i = 10;
					}
					break;
				case 2:
					if(CheckFruitCanMoveTo(gc.GetCOX() + 1, gc.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit2, gc.GetCOX() + 1, gc.GetCOY());
						i = 10;
					}
					break;
				case 3:
					if(CheckFruitCanMoveTo(gc.GetCOX(), gc.GetCOY() + 1))
					{
						MoveFruitsTo(_trappedFruit2, gc.GetCOX(), gc.GetCOY() + 1);
						i = 10;
					}
					break;
				case 4:
					if(CheckFruitCanMoveTo(gc.GetCOX() - 1, gc.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit2, gc.GetCOX() - 1, gc.GetCOY());
						i = 10;
					}
					break;
				}
				
				dir++;
				if(dir > 4)
				{
					dir = 1;
				}
			}
		}						
	}
		
	// Called internally
	private void ChangeToPowerCubeAndInvoke(int xCo, int yCo)
	{
		// Here the window is 9 rows from _currentWindowStartRow, not the range up to row used by
		// the other methods.
		if(xCo < _currentWindowStartRow || xCo >= (_currentWindowStartRow + 9))
		{
			return;
		}
		
		if(yCo < 0 || yCo >= this.colum)
		{
			return;
		}
		
		if(_cubeData[xCo, yCo] == null)
		{
			return;
		}
		
		GameCube gc = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		// The cube is turned into power cube type 1 and flagged before DestroyMe(0) is called on
		// it.
		gc.ChangeToPowerCube(1);
		gc.PowerFruitsLiveOneStepFlag = true;
		gc.DestroyMe(0);
	}
}
