/*
 * Settles a cube that has reached grid cell (xCo, yCo) and drives the cascade that follows.
 * CubeAtPosition first tries to keep the cube moving, either straight down or diagonally, toward
 * lower row indices within the current view window. If it cannot move, the method records it in
 * _data and _cubeData. It then resolves a pending two-cube swap, including power-cube
 * combinations, move charging and ReSwitch. When no cubes are moving, it runs the settle sequence:
 * match check, slides, combo text, victory or lose, and boss attack. ShowComboText and
 * ResetCubesOutputNums are helpers reached from that flow, alongside a boss-bullet counter and a
 * timed attack-flag coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour {
	/// <summary>
	/// Handles a cube of the given type arriving at (xCo, yCo). Each early return leaves the cell
	/// unrecorded or skips the settle sequence, so the order of the branches below matters: fruit
	/// bug, then trapped-while-fruit-moving, then fall, then diagonal slide, then store.
	/// </summary>
	public void CubeAtPosition(int xCo, int yCo, int type, GameObject cube) {
		// verbose is a local constant false, so every Debug.Log guarded by it is skipped; set it
		// to true to trace one call.
		bool verbose = false;
		if (verbose) {
			Debug.Log("CubeAtPosition  enter  [" + xCo + "," + yCo + "]");
		}
		// A fruit-bug cube is stored as-is and never falls, slides or takes part in swaps. It only
		// schedules the deferred can-switch check by restarting its frame counter at 0.
		if (type == BlockShape.BLOCK_TYPE_FRUIT_BUG) {
			_data[xCo,yCo] = type;
			_cubeData[xCo,yCo] = cube;
			
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			
			if (verbose) {
				Debug.Log("CubeAtPosition  BACKGROUND_BUG");
			}

			return;
		}
		
		GameCube cubeScript;
		cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
		// The first trapped cube to land while _fruitMovingFlag is set clears the flag and is
		// stored directly. Later trapped cubes in the same pass therefore go through the normal
		// fall and slide logic.
		if (cubeScript.Trapped && _fruitMovingFlag) {
			_fruitMovingFlag = false;
			
			_data[xCo,yCo] = type;
			_cubeData[xCo,yCo] = cube;	
			
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;					
			return;
		}
		
		// Every landing that gets past the two early returns raises speedFactor by
		// SPEED_FACTOR_ACC, clamped to SPEED_MAX, so a long cascade speeds up until it hits the
		// cap.
		speedFactor = speedFactor + SPEED_FACTOR_ACC;
		if (speedFactor > SPEED_MAX) {
			speedFactor = SPEED_MAX;
		}
		
		// Falling and sliding happen only after gameInitFinished; before that, every cube stays in
		// the cell it reports.
		if (gameInitFinished) {
			// A straight fall needs the cell one row lower (xCo - 1) to be inside the window,
			// empty in _data, and free of wall, mud-trapped fruit, bug, Chain, DChain and any cube
			// already targeting it.
			if (xCo > _currentWindowStartRow
					&& (!StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo)) 
					&& (!StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo - 1, yCo))
					&& (!IsCubeBug(xCo - 1, yCo)) 
					&& (!StageManager.GetInstance().BackgroundBlockChain(xCo - 1, yCo))
					&& (!StageManager.GetInstance().BackgroundBlockDChain(xCo - 1, yCo))
					&& (!HaveCubeWithTarget(xCo - 1, yCo)) 
					&& _data[xCo - 1,yCo] == 0) {
				// Counts consecutive free cells going down from xCo - 1, stopping at the window
				// start or the first blocked cell. Example: xCo = 5, window start 2, rows 4 and 3
				// free, row 2 walled, so freeS = 2 and the cube drops to row 3.
				int freeS = 0;
				int xCoIndex = xCo - 1;
				while (xCoIndex >= _currentWindowStartRow) {
					if (_data[xCoIndex,yCo] == 0 
					&& (!StageManager.GetInstance().BackgroundBlockWall(xCoIndex, yCo))
					&& (!StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCoIndex, yCo))
					&& (!IsCubeBug(xCoIndex, yCo)) 
					&& (!StageManager.GetInstance().BackgroundBlockChain(xCoIndex, yCo))
					&& (!StageManager.GetInstance().BackgroundBlockDChain(xCoIndex, yCo)) 
					&& (!HaveCubeWithTarget(xCoIndex, yCo))) {
						freeS = freeS + 1;
					} else {
						break;	
					}
					xCoIndex = xCoIndex - 1;
				}
					
				// The source cell is cleared and the method returns without recording the cube, so
				// nothing is stored until the cube reports its new cell.
				cubeScript.FallNLevel(freeS);
				_data[xCo,yCo] = 0;
				if (verbose) {
					Debug.Log("CubeAtPosition  fall N level n=" + freeS);
				}
				FallNLevel(xCo, yCo, freeS);
				return;
			}
			
			// Random.Range with int arguments excludes the upper bound, so it yields 1 or 2 with
			// equal chance. tempF therefore picks which diagonal (yCo - 1 or yCo + 1) is tried
			// first.
			bool tempF;
			if (UnityEngine.Random.Range(1, 3) == 1) {
				tempF = true;
			} else {
				tempF = false;
			}
			if (tempF) {
				if (verbose) {
					Debug.Log("CubeAtPosition      tempF  TRUE");
				}
				// First diagonal rule: if the side neighbour at (xCo, yCo - 1) is a wall,
				// mud-trapped fruit or bug, the cube may slide into (xCo - 1, yCo - 1). This
				// requires that cell to hold no targeted cube or blocker, the game not to be in
				// the init state, and the coordinates to be valid.
				if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1) 
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo - 1)
					|| IsCubeBug(xCo, yCo - 1)) {
					if (!HaveCubeWithTarget(xCo - 1, yCo - 1) 
						&& !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) 
						&& !IsCubeBug(xCo - 1, yCo - 1)
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo - 1, yCo - 1)
						&& !InState(GAME_STATE_INIT)
						&& IsValidXY(xCo - 1, yCo - 1)) {
						// Retargets the cube to the diagonal cell, starts its move at factor 1.0,
						// and passes the vacated source cell to FallOneLevel. The cube is not
						// stored here.
						cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
						cubeScript.SetGameCoordinate(xCo - 1, yCo - 1);
						cubeScript.StartMove(1.0f);
						FallOneLevel(xCo, yCo);
						if (verbose) {
							Debug.Log("KKKKKKKKKKK  1 cubeatposition slide from[" + xCo + "," + yCo + "] to left");
						}
						return;
					}
				}
				
				// Second diagonal rule for the same side: slide without a blocked neighbour, but
				// only when DoNotHaveCubesAbove reports true for the target and no cube is already
				// heading there.
				if (DoNotHaveCubesAbove(xCo - 1, yCo - 1) 
					&& !HaveCubeWithTarget(xCo - 1, yCo - 1) 
					&& !InState(GAME_STATE_INIT)
					&& IsValidXY(xCo - 1, yCo - 1)) {
					cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
					cubeScript.SetGameCoordinate(xCo - 1, yCo - 1);
					cubeScript.StartMove(1.0f);
					FallOneLevel(xCo, yCo);
					if (verbose) {
						Debug.Log("KKKKKKKKKKK cubeatposition slide from[" + xCo + "," + yCo + "] to left");
					}
					return;
				}
				
				// The same two rules are then applied to the yCo + 1 side; whichever rule matches
				// first wins and returns.
				if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) 
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo + 1)
					|| IsCubeBug(xCo, yCo + 1)) {
					if (!HaveCubeWithTarget(xCo - 1, yCo + 1) 
						&& !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1)
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo - 1, yCo + 1) 
						&& !IsCubeBug(xCo - 1, yCo + 1)
						&& !InState(GAME_STATE_INIT)
						&& IsValidXY(xCo - 1, yCo + 1)) {
						cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
					 	cubeScript.SetGameCoordinate(xCo - 1, yCo + 1);
						cubeScript.StartMove(1.0f);
						FallOneLevel(xCo, yCo);
						if (verbose) {
							Debug.Log("KKKKKKKKKKK  2 cubeatposition slide from[" + xCo + "," + yCo + "] to left");
						}
						return;
					}
				}
				
				if (DoNotHaveCubesAbove(xCo - 1, yCo + 1) 
					&& !HaveCubeWithTarget(xCo - 1, yCo + 1) 
					&& !InState(GAME_STATE_INIT)
					&& IsValidXY(xCo - 1, yCo + 1)) {
					cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
				 	cubeScript.SetGameCoordinate(xCo - 1, yCo + 1);
					cubeScript.StartMove(1.0f);
					FallOneLevel(xCo, yCo);
					if (verbose) {
						Debug.Log("KKKKKKKKKKK 3 cubeatposition slide from[" + xCo + "," + yCo + "] to right");
					}		
					return;
				}
				
			} else {
				// With tempF false, the identical four checks run in the mirror order: the yCo + 1
				// side first, then the yCo - 1 side.
				if (verbose) {
					Debug.Log("CubeAtPosition  enter  [8,5]  tempF  FALSE");
				}
				
				if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) 
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo + 1)
					|| IsCubeBug(xCo, yCo + 1)) {
					if (!HaveCubeWithTarget(xCo - 1, yCo + 1) 
						&& !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1)
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo - 1, yCo + 1) 
						&& !IsCubeBug(xCo - 1, yCo + 1)
						&& !InState(GAME_STATE_INIT)
						&& IsValidXY(xCo - 1, yCo + 1)) {
						cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
						cubeScript.SetGameCoordinate(xCo - 1, yCo + 1);
						cubeScript.StartMove(1.0f);
						FallOneLevel(xCo, yCo);
						if (verbose) {
							Debug.Log("KKKKKKKKKKK  4 cubeatposition slide from[" + xCo + "," + yCo + "] to left");
						}
						return;
					}
				}
				
				if (DoNotHaveCubesAbove(xCo - 1, yCo + 1) 
					&& !HaveCubeWithTarget(xCo - 1, yCo + 1)
					&& !InState(GAME_STATE_INIT)
					&& IsValidXY(xCo - 1, yCo + 1)) {
					cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
					cubeScript.SetGameCoordinate(xCo - 1, yCo + 1);
					cubeScript.StartMove(1.0f);
					FallOneLevel(xCo, yCo);
					if (verbose) {
						Debug.Log("KKKKKKKKKKK 5 cubeatposition slide from[" + xCo + "," + yCo + "] to right");
					}						
					return;
				}
				
				if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1)
					|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo - 1)
					|| IsCubeBug(xCo, yCo - 1)) {
					if (!HaveCubeWithTarget(xCo - 1, yCo - 1) 
						&& !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) 
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo - 1, yCo - 1) 
						&& !IsCubeBug(xCo - 1, yCo - 1)
						&& !InState(GAME_STATE_INIT)
						&& IsValidXY(xCo - 1, yCo - 1)) {
						cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
						cubeScript.SetGameCoordinate(xCo - 1, yCo - 1);
						cubeScript.StartMove(1.0f);
						FallOneLevel(xCo, yCo);
						if (verbose) {
							Debug.Log("KKKKKKKKKKK  6 cubeatposition slide from[" + xCo + "," + yCo + "] to left");
						}
						return;
					}
				}
				
				if (DoNotHaveCubesAbove(xCo - 1, yCo - 1) 
					&& !HaveCubeWithTarget(xCo - 1, yCo - 1)
					&& !InState(GAME_STATE_INIT)
					&& IsValidXY(xCo - 1, yCo - 1)) {
					cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
					cubeScript.SetGameCoordinate(xCo - 1, yCo - 1);
					cubeScript.StartMove(1.0f);
					FallOneLevel(xCo, yCo);
					if (verbose) {
						Debug.Log("KKKKKKKKKKK 7 cubeatposition slide from[" + xCo + "," + yCo + "] to left");
					}
					return;
				}
			}
		}
				
		// Reached when no fall or slide was taken, or before gameInitFinished: the cube comes to
		// rest in this cell.
		_data[xCo,yCo] = type;
		
		// A BlankNoFruit background under a resting cube is turned into a plain blank background.
		if (StageManager.GetInstance().BackgroundBlockBlankNoFruit(xCo, yCo)) {
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
		} 
				
		_cubeData[xCo,yCo] = cube;
		
		if (verbose) {
			Debug.Log("CubeAtPosotion  cubedata[" + xCo + "," + yCo + "]=" + _cubeData[xCo,yCo]);
		}
		
		cubeScript = (GameCube)_cubeData[xCo,yCo].GetComponent(typeof(GameCube));
		// A diamond resting on the stage's bottom row is flagged with PendingDiamondGather.
		if (type == BlockShape.BLOCK_TYPE_DIAMOND && xCo == StageManager.GetInstance().GetBottomRow()) {
			cubeScript = (GameCube)_cubeData[xCo,yCo].GetComponent(typeof(GameCube));
			cubeScript.PendingDiamondGather();
		}
				
		// Swap handling applies only while a swap is in progress and only to cubes resting on one
		// of the two swap cells. Each swapped cube passes through here once, and _switchingCount
		// tells the first arrival (0) from the second.
		if (_switching == true) {
			if ((xCo == _switchingCube1X && yCo == _switchingCube1Y) 
					|| (xCo == _switchingCube2X && yCo == _switchingCube2Y)) {
				// A super-bomb swap always passes. When both stored power types are 5, this cube
				// becomes power cube 6 and both stored power-cube scripts are destroyed; otherwise
				// only this cube is destroyed.
				if (cubeScript.IsPowerSuperBomb()) {
					_switchingPass = true;
					
					if (_powerCubeType1 == 5 && _powerCubeType2 == 5) {
						cubeScript.ChangeToPowerCube(6);
						cubeScript.PowerFruitsLiveOneStepFlag = true;
						
						Debug.Log("()()()()()()()()()");
						
						if (_powerCubeScript1 != null) {
							_powerCubeScript1.DestroyMe(0);
						}
						if (_powerCubeScript2 != null) {
							_powerCubeScript2.DestroyMe(0);
						}
					} else {
						cubeScript.DestroyMe(0);
					}

					// Charges the move: clearing _userDragFlag ensures that the three places doing
					// this charge at most once per drag. Charging resets output numbers,
					// decrements StageMoves, updates the boss attack counter and requests a
					// fruit-moving check.
					if (_userDragFlag) {
						_userDragFlag = false;
						
						ResetCubesOutputNums();
						StageManager.GetInstance().StageMoves = StageManager.GetInstance().StageMoves - 1;
						BossManager.GetInstance().UpdateAttackCounter();
						
						_checkFruitsMovingFlag = true;
					}
				} else {
					// A power-cube combination passes the swap whether or not it forms a match.
					if (_powerCubesCombine) {
						_switchingPass = true;
						
						if (_userDragFlag) {
							_userDragFlag = false;
							
							ResetCubesOutputNums();
							StageManager.GetInstance().StageMoves = StageManager.GetInstance().StageMoves - 1;
							BossManager.GetInstance().UpdateAttackCounter();
							
							_checkFruitsMovingFlag = true;
						}
						
						// Two type-1 power cubes, on the second arrival, destroy both swap cells
						// and invoke power at the four corners just outside the swap's bounding
						// box. Example: swap (4,3) and (4,4) gives corners (3,2), (5,2), (5,5),
						// (3,5).
						if (_powerCubeType1 == 1 && _powerCubeType2 == 1 && _switchingCount > 0) {
							DestroyCube(_switchingCube1X, _switchingCube1Y, 0);
							DestroyCube(_switchingCube2X, _switchingCube2Y, 0);
							
							int startX, endX;
							if (_switchingCube1X > _switchingCube2X) {
								startX = _switchingCube2X;
								endX = _switchingCube1X;
							} else {
								startX = _switchingCube1X;
								endX = _switchingCube2X;
							}
							int startY, endY;
							if (_switchingCube1Y > _switchingCube2Y) {
								startY = _switchingCube2Y;
								endY = _switchingCube1Y;
							} else {
								startY = _switchingCube1Y;
								endY = _switchingCube2Y;
							}
							
							ChangeToPowerCubeAndInvoke(startX - 1, startY - 1);
							ChangeToPowerCubeAndInvoke(endX + 1, startY - 1);
							ChangeToPowerCubeAndInvoke(endX + 1, endY + 1);
							ChangeToPowerCubeAndInvoke(startX - 1, endY + 1);
						}
						
						// A type 1 with type 2 pair fires, at the cube whose own power type is 1,
						// row power on three neighbouring rows kept inside the 9-row window.
						// Example: window start 10, xCo 10 gives rows 10, 11, 12; xCo 18 gives 18,
						// 17, 16; xCo 14 gives 14, 13, 15.
						if (_powerCubeType1 == 1 && _powerCubeType2 == 2 && cubeScript.GetPowerType() == 1) {
							if (xCo == _currentWindowStartRow) {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
							} else if (xCo == _currentWindowStartRow + 9 - 1) {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
							} else {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
							}
						}
						
						// A type 1 with type 3 pair fires column power on three neighbouring
						// columns clamped to 0..colum-1. Example: colum 9, yCo 8 gives columns 8,
						// 7, 6.
						if (_powerCubeType1 == 1 && _powerCubeType2 == 3 && cubeScript.GetPowerType() == 1) {
							if (yCo == 0) {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
							} else if (yCo == colum - 1) {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
							} else {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo - 1);
							}
						}
						
						// Mirror of the row case above for the opposite storage order of the two
						// power types; the two can never both match in one call.
						if (_powerCubeType2 == 1 && _powerCubeType1 == 2 && cubeScript.GetPowerType() == 1) {
							if (xCo == _currentWindowStartRow) {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
							} else if (xCo == _currentWindowStartRow + 9 - 1) {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
							} else {
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
							}
						}
						
						// Mirror of the column case for the opposite storage order.
						if (_powerCubeType2 == 1 && _powerCubeType1 == 3 && cubeScript.GetPowerType() == 1) {
							if (yCo == 0) {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
							} else if (yCo == colum - 1) {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
							} else {
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo - 1);
							}
						}
						
						// Any pairing of types 2 and 3 sends a splash notification at both swap
						// cells, on the second arrival only.
						if (_powerCubeType1 == 2 
								|| _powerCubeType1 == 3) {
							if (_powerCubeType2 == 2 
									|| _powerCubeType2 == 3) {
								if (_switchingCount > 0) {
									NotifySplashAt(_switchingCube1X, _switchingCube1Y);
									NotifySplashAt(_switchingCube2X, _switchingCube2Y);
								}
							}
						}
					}
				}

				// Once both cubes have arrived, both cells are checked for matches. Both
				// CheckDisappear calls are stored before the OR, so each one always runs. A swap
				// that neither matched nor passed earlier is undone by ReSwitch.
				_switchingCount = _switchingCount + 1;
				if (_switchingCount >= 2) {
					bool checkC1 = CheckDisappear(_switchingCube1X, _switchingCube1Y);
					bool checkC2 = CheckDisappear(_switchingCube2X, _switchingCube2Y);
					if ((checkC1 || checkC2)) {
						_switchingPass = true;
						
						if (_userDragFlag) {
							_userDragFlag = false;
							
							ResetCubesOutputNums();
							StageManager.GetInstance().StageMoves = StageManager.GetInstance().StageMoves - 1;
							BossManager.GetInstance().UpdateAttackCounter();
							
							_checkFruitsMovingFlag = true;
						}
					}
					if (_switchingPass == true) {
						_switching = false;
					} else {
						ReSwitch();
					}
				}
			}
		}
		
		// The cube is removed from the falling set before HaveMovingCubes is consulted below.
		RemoveFalling(cube);
		if (!InState(GAME_STATE_INIT)) {
			CheckEmptyCubeAll();
		}
		
		if (verbose) {
			Debug.Log("CubeAtPosotion 1 cubedata[" + xCo + "," + yCo + "]=" + _cubeData[xCo,yCo]);			
		}
		
		// The settle sequence runs only once no cube is moving, so a cascade is evaluated on a
		// still board. Each step that starts new movement returns early and waits for the next
		// landing.
		if (!HaveMovingCubes()) {
			MessageWindow.GetInstance().CheckNextTrainingStepForStage4();
			
			// Cube data is synced only after a user drag that produced a match.
			if (_userDragMatched) {
				SyncCubeDatas();
			}
			
			ResetBackgroundBlockFlags();
			// A new match adds one to matchCombo and returns, so a swap that clears, drops and
			// clears again reaches 2 before the board finally settles and ShowComboText reads it.
			if (CheckDisappearAll()) {
				if (verbose) {
					Debug.Log("CubeAtPosotion 1 CheckDisappearAll");					
				}
				matchCombo = matchCombo + 1;
				return;
			}
			
			// Slides are tried only after no match is pending; a started slide returns so the
			// combo text waits for it to finish.
			CheckViewWindowMoving();
			if (CheckEmptyCubeSlide()) {
				if (verbose) {
					Debug.Log("CubeAtPosotion 1 CheckEmptyCubeSlide");
				}

				return;
			}

			ShowComboText();
			
			// The fruit-moving check is deferred by restarting its frame counter at 0 instead of
			// running it now.
			if (_checkFruitsMovingFlag == true) {
				_pendingCheckFruitsMoveFlag = true;
				_pendingCheckFruitsFrameIndex = 0;
			}
					
			// Victory is tested before loss, so a board that meets both conditions counts as a
			// win.
			if (StageManager.GetInstance().CheckVictory()) {
				GameVictoryPending();
				if (verbose) {
					Debug.Log("CubeAtPosotion 1 GameVictoryPending");
				}

				return;
			}
			
			if (StageManager.GetInstance().CheckLose()) {
				GameLosePending();
				if (verbose) {
					Debug.Log("CubeAtPosotion 1 GameLosePending");
				}
				return;
			}
					
			BossManager.GetInstance().CheckAttackCounter();
			
			// lastMatchTime is stamped only on a fully settled board that neither won nor lost.
			lastMatchTime = DateTime.Now;
		}
		
		// Runs on every call that reaches here, moving cubes or not. A board with no possible swap
		// is reinitialised, and a deferred can-switch check is scheduled regardless.
		if (!CheckIfCanSwitch()) {
			Debug.Log("There is no swich you can do. Should restart this game!!!");
			GameReinit();
		}
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
		if (verbose) {
			Debug.Log("CubeAtPosotion  leave");
		}
	}
	
	/// <summary>
	/// Shows combo feedback for the current matchCombo while a game is playing. Values of 1 or less
	/// show nothing, 2 to 5 each have their own sound and text, and 6 and above share the
	/// Unblievable sound and text.
	/// </summary>
	public void ShowComboText() {
		if (!_gamePlaying) {
			return;
		}
		
		GameObject spriteGo;
		
		// Values above 6 are handled before the switch, which is why the switch needs no case past
		// 6.
		if (matchCombo > 6) {
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_UNBLIEVABLE, 100, 2);
			
			SpriteUpInDownOut1 unblievableScript;
			
			// Each level spawns two sprites from victorySpritePrefab under _powerPanel: a
			// background at depth 34 and its text at depth 35 drawn above it. The text uses
			// InYOffsetPos 80 and stays 0.55 instead of 0.4. Subtracting the panel's local
			// position places both at (320, 420) in the panel parent's space when the panel is
			// unscaled.
			spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
			spriteGo.transform.parent = _powerPanel.transform;
			spriteGo.transform.localScale = new Vector3(0, 0, 0);
			spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			unblievableScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
			unblievableScript.SpriteName = "ComboTextBg";
			unblievableScript.Depth = 34;
			unblievableScript.InYOffsetPos = 1;
			unblievableScript.InTime = 0.4f;
			unblievableScript.LastTime = 0.4f;
			
			spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
			spriteGo.transform.parent = _powerPanel.transform;
			spriteGo.transform.localScale = new Vector3(0, 0, 0);
			spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			unblievableScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
			unblievableScript.SpriteName = "ComboTextUnblievable";
			unblievableScript.Depth = 35;
			unblievableScript.InYOffsetPos = 80;
			unblievableScript.InTime = 0.4f;
			unblievableScript.LastTime = 0.55f;
		} else {
			switch (matchCombo) {
				case 1:
					break;
				case 2:
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_GOOD, 100, 2);
					
					SpriteUpInDownOut1 goodScript;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					goodScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					goodScript.SpriteName = "ComboTextBg";
					goodScript.Depth = 34;
					goodScript.InYOffsetPos = 1;
					goodScript.InTime = 0.4f;
					goodScript.LastTime = 0.4f;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					goodScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					goodScript.SpriteName = "ComboTextGood";
					goodScript.Depth = 35;
					goodScript.InYOffsetPos = 80;
					goodScript.InTime = 0.4f;
					goodScript.LastTime = 0.55f;
					break;
				case 3:
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_GREAT, 100, 2);
					
					SpriteUpInDownOut1 greatScript;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					greatScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					greatScript.SpriteName = "ComboTextBg";
					greatScript.Depth = 34;
					greatScript.InYOffsetPos = 1;
					greatScript.InTime = 0.4f;
					greatScript.LastTime = 0.4f;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					greatScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					greatScript.SpriteName = "ComboTextGreat";
					greatScript.Depth = 35;
					greatScript.InYOffsetPos = 80;
					greatScript.InTime = 0.4f;
					greatScript.LastTime = 0.55f;
					break;
				case 4:
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_EXCELLENT, 100, 2);
					
					SpriteUpInDownOut1 excellentScript;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					excellentScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					excellentScript.SpriteName = "ComboTextBg";
					excellentScript.Depth = 34;
					excellentScript.InYOffsetPos = 1;
					excellentScript.InTime = 0.4f;
					excellentScript.LastTime = 0.4f;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					excellentScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					excellentScript.SpriteName = "ComboTextExcellent";
					excellentScript.Depth = 35;
					excellentScript.InYOffsetPos = 80;
					excellentScript.InTime = 0.4f;
					excellentScript.LastTime = 0.55f;
					break;
				case 5:
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_AMAZING, 100, 2);
					SpriteUpInDownOut1 amazingScript;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					amazingScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					amazingScript.SpriteName = "ComboTextBg";
					amazingScript.Depth = 34;
					amazingScript.InYOffsetPos = 1;
					amazingScript.InTime = 0.4f;
					amazingScript.LastTime = 0.4f;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					amazingScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					amazingScript.SpriteName = "ComboTextAmazing";
					amazingScript.Depth = 35;
					amazingScript.InYOffsetPos = 80;
					amazingScript.InTime = 0.4f;
					amazingScript.LastTime = 0.55f;
					break;
				case 6:
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_COMBO_UNBLIEVABLE, 100, 2);
					SpriteUpInDownOut1 epicScript;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					epicScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					epicScript.SpriteName = "ComboTextBg";
					epicScript.Depth = 34;
					epicScript.InYOffsetPos = 1;
					epicScript.InTime = 0.4f;
					epicScript.LastTime = 0.4f;
					
					spriteGo = (GameObject)UnityEngine.Object.Instantiate(victorySpritePrefab);
					spriteGo.transform.parent = _powerPanel.transform;
					spriteGo.transform.localScale = new Vector3(0, 0, 0);
					spriteGo.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
					epicScript = (SpriteUpInDownOut1)spriteGo.GetComponent(typeof(SpriteUpInDownOut1));
					epicScript.SpriteName = "ComboTextUnblievable";
					epicScript.Depth = 35;
					epicScript.InYOffsetPos = 80;
					epicScript.InTime = 0.4f;
					epicScript.LastTime = 0.55f;
					break;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// Runs when a move is charged. Every cube in allCubes that is trapped gets TrappedRefill, and
	/// every cube not on a background-shadow cell has OutputNum reset to 1; shadowed cubes keep
	/// their current value.
	/// </summary>
	public void ResetCubesOutputNums() {
		foreach (GameObject cube in allCubes) {
			GameCube cubeScript;
			cubeScript = (GameCube)cube.GetComponent(typeof(GameCube));
			
			if (cubeScript.Trapped) {
				cubeScript.TrappedRefill();
			}
			
			if (!IsBackgroundShadow(cubeScript.GetCOX(), cubeScript.GetCOY())) {
				cubeScript.OutputNum = 1;
			}
		}
	}

	/// <summary>
	/// Raw count of boss bullets in flight; any positive value makes BossAtttacking true.
	/// </summary>
	public int FlyingBossBullet {
		get {
			return flyingBossBullet;
		}

		set {
			flyingBossBullet = value; 
		}
	}
	
	public bool BossAtttacking {
		get {
			return flyingBossBullet > 0;
		}
	}
	
	/// <summary>
	/// Raises _boostAttackingFlag for 0.75 seconds. Being an iterator, it does nothing unless
	/// started with StartCoroutine, and two overlapping runs clear the flag when the first one
	/// finishes.
	/// </summary>
	private IEnumerator InvokeBossAttackCo()
	{
		_boostAttackingFlag = true;
		yield return new WaitForSeconds(0.75f);
		_boostAttackingFlag = false;	
	}
}
