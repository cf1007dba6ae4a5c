/*
 * Resolves a hit on one board cell and supports the fall and slide logic of the grid. A hit strips
 * one stage off a background blocker held in the StageManager singleton, such as a two-stage wall
 * or a mushroom with or without mud. It also updates that cell's UISprite in _backgroundBlock and
 * spawns an effect from DestroyWallEffectPrefab; if no blocker stage applies, the hit goes to the
 * cube-level target handlers instead. The falling helpers keep _cubeData, _data and fallingCubes
 * in step as cubes move or die. CanSlideFromLeft, CanSlideFromRight and DoNotHaveCubesAbove call
 * one another to decide whether a cell can take a cube sliding diagonally from the next row index
 * up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// The else-if chain applies at most one stage change per call, so a single hit never skips a
	/// stage. Every mushroom branch needs backgroundBlockDestroyFlag clear for the cell and sets
	/// it. If the flag is already set and the cell is not a stage-two wall, none of those branches
	/// match and the call falls through to the target handlers at the end.
	/// </summary>
	private void CheckDestroyTypeWall(int xCo, int yCo)
	{
		// Rows below _currentWindowStartRow are ignored, not only negative ones, so cells outside
		// the current window are never changed.
		if (xCo < _currentWindowStartRow || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}

		if (StageManager.GetInstance().BackgroundBlockWall2(xCo, yCo))
		{
			// The wall branch does not read or set backgroundBlockDestroyFlag, so a stage-two wall
			// drops to stage one even on a repeated hit.
			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "cubeBackground7";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			// The effect is placed at the block's position with z lowered by 0.1, and is neither
			// parented nor rescaled, unlike the final-stage branches below.
			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.position = new Vector3(blockSprite.transform.position.x, blockSprite.transform.position.y, blockSprite.transform.position.z - 0.1f);

		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			// The flag is set before the stage changes, so any further call on this cell skips
			// every mushroom branch while the flag stays set.
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroom1";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroom1Mud";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}

		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroom1Mud1";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}


		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroom1Mud2";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			// StageManager records this stage as the stage-one wall state, while the sprite shows
			// the last plain mushroom stage.
			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);


			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroom";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroomMud";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);


			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroomMud1";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);


			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "CubeMushroomMud2";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();

			PlayMushroomDowngradeEffect(blockSprite.transform.position);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;


			// The last plain mushroom stage clears the cell to blank. Unlike the mud variants, its
			// block sprite object is destroyed and a wall-destroyed notice is sent.
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);


			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

			blockSprite.spriteName = "cubeBackground";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();


			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			// The block's position is shifted by half a tile in world units to centre the effect
			// on the cell. For example, with tileWidth 80 and PixelDist 0.0025 the x offset is
			// 0.0025 * 80 / 2 = 0.1.
			effectGo.transform.position = new Vector3(blockSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, blockSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, blockSprite.transform.position.z - 0.01f);
			// The effect is now a child of the game panel, so its local scale is set in tile units
			// to match one cell.
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			// Unity destroys the object at the end of the frame, and blockSprite is not read after
			// this point.
			UnityEngine.Object.Destroy(blockSprite.gameObject);

			var splitSprite = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			splitSprite.spriteName = "splitMushroom";


			NotifyWallDestroyed(xCo, yCo, xCo, yCo);
		}

		else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			// A mud mushroom at its last stage leaves mud behind. The block sprite is kept and
			// reskinned rather than destroyed, and a mushroom-destroyed notice is sent instead of
			// a wall one.
			StageManager.GetInstance().SetBackgroundMud(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "FruitBgMud1";

			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();
			blockSprite.transform.localPosition = new Vector3(blockSprite.transform.localPosition.x, blockSprite.transform.localPosition.y, blockSprite.transform.localPosition.z);

			// A fixed depth of 10 sets where the mud sprite draws relative to other NGUI widgets.
			blockSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(blockSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, blockSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, blockSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var splitSprite = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			splitSprite.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "FruitBgMud2";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();
			blockSprite.transform.localPosition = new Vector3(blockSprite.transform.localPosition.x, blockSprite.transform.localPosition.y, blockSprite.transform.localPosition.z);
			blockSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(blockSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, blockSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, blockSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var splitSprite = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			splitSprite.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);

			UISprite blockSprite = this._backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			blockSprite.spriteName = "FruitBgMud3";
			blockSprite.alpha = 1;
			blockSprite.MarkAsChanged();
			blockSprite.transform.localPosition = new Vector3(blockSprite.transform.localPosition.x, blockSprite.transform.localPosition.y, blockSprite.transform.localPosition.z);
			blockSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(blockSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, blockSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, blockSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var splitSprite = effectGo.GetComponent(typeof(UISprite)) as UISprite;

			splitSprite.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else
		{
			// With no blocker stage to remove, all five handlers run on the same cell, so one hit
			// can reach an enemy, a bug, a flower, a pumpkin and fruit output together.
			DestroyEnemyWithTarget(xCo, yCo);
			DestroyBugWithTarget(xCo, yCo);
			GrowFlowerWithTarget(xCo, yCo);
			GrowPumpkinWithTarget(xCo, yCo);
			IncreaseFruitsOutputWithTarget(xCo, yCo);
		}

	}

	private void UpdateCubeObject(int xCo, int yCo)
	{
	}

	/// <summary>
	/// The grid slot is cleared only when it still holds this exact cube. A cube that has already
	/// moved into the slot is left in place, and coordinates outside the board are ignored.
	/// </summary>
	public void NotifyFalling(int xCo, int yCo, GameObject cube)
	{

		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		if (cube.Equals(this._cubeData[xCo, yCo]))
		{
			this._cubeData[xCo, yCo] = null;
		}


	}

	/// <summary>
	/// There is no bounds check here, so callers must pass coordinates inside the _data array. The
	/// value -1 marks the slot as holding no cube type.
	/// </summary>
	public void NotifyDestroying(int xCo, int yCo, GameObject cube)
	{
		this._data[xCo, yCo] = -1;
	}

	private void birthOneCube(int colum)
	{
	}
	private void birthOneCubeDo(int colum)
	{
	}

	private void AddFalling(GameObject obj)
	{
		this.fallingCubes.Add(obj);
	}

	/// <summary>
	/// Removal is guarded by Contains, so removing an object that is not tracked does nothing.
	/// </summary>
	private void RemoveFalling(GameObject obj)
	{

		if (this.fallingCubes.Contains(obj))
		{
			this.fallingCubes.Remove(obj);
		}
	}

	/// <summary>
	/// Both the target cell (xCo, yCo) and the source cell one row index up and one column right
	/// must be free of walls, mud-trapped fruit, bugs and mushrooms. The slide is allowed only when
	/// DoNotHaveCubesAbove reports something above the source that could move.
	/// </summary>
	private bool CanSlideFromRight(int xCo, int yCo)
	{
		// The upper bounds are row - 1 and colum - 1 so that xCo + 1 and yCo + 1 stay inside the
		// board. For example, with row 9, xCo 8 is rejected.
		if (xCo < 0 || xCo >= row - 1)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum - 1)
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
		{
			return false;
		}

		if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo))
		{
			return false;
		}

		if (IsCubeBug(xCo, yCo))
		{
			return false;
		}

		if (StageManager.GetInstance().BackgroundBlockMushroomAll(xCo, yCo))
		{
			return false;
		}



		if (StageManager.GetInstance().BackgroundBlockWall(xCo + 1, yCo + 1))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo + 1, yCo + 1))
		{
			return false;
		}
		if (IsCubeBug(xCo + 1, yCo + 1))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockMushroomAll(xCo + 1, yCo + 1))
		{
			return false;
		}

		if (DoNotHaveCubesAbove(xCo + 1, yCo + 1))
		{
			return false;
		}




		return true;





	}

	/// <summary>
	/// This mirrors CanSlideFromRight, with the source cell one row index up and one column left.
	/// </summary>
	private bool CanSlideFromLeft(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row - 1)
		{
			return false;
		}

		// yCo must be at least 1 so that yCo - 1 is a valid column.
		if (yCo < 1 || yCo >= colum)
		{
			return false;
		}

		if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo))
		{
			return false;
		}

		if (IsCubeBug(xCo, yCo))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockMushroomAll(xCo, yCo))
		{
			return false;
		}



		if (StageManager.GetInstance().BackgroundBlockWall(xCo + 1, yCo - 1))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo + 1, yCo - 1))
		{
			return false;
		}
		if (IsCubeBug(xCo + 1, yCo - 1))
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockMushroomAll(xCo + 1, yCo - 1))
		{
			return false;
		}



		if (DoNotHaveCubesAbove(xCo + 1, yCo - 1))
		{
			return false;
		}


		return true;





	}

	/// <summary>
	/// Returns true only when nothing can arrive at (xCo, yCo) from this column. That means the
	/// cell is inside the board, is not a blocker and has no cube, and the scan up the column finds
	/// no cube and no cell that could take a diagonal slide before reaching a blocker or the top.
	/// Being out of range or blocked counts as false.
	/// </summary>
	private bool DoNotHaveCubesAbove(int xCo, int yCo)
	{
		// Logging is controlled by this local switch; it stays off unless the value here is
		// changed.
		bool verbose = false;

		if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove   enter [" + xCo + "," + yCo + "]");


		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
		{
			if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");

			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo, yCo))
		{
			if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");

			return false;
		}
		if (IsCubeBug(xCo, yCo))
		{

			if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");
			return false;
		}
		if (StageManager.GetInstance().BackgroundBlockMushroomAll(xCo, yCo))
		{

			if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");
			return false;
		}
		if (HaveCubeWithTargetExChained(xCo, yCo))
		{
			if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  HaveCubeWithTarget");
			return false;
		}




		// The loop variable walks row indices upward from xCo + 1 in the same column, despite its
		// name.
		for (int y = xCo + 1; y < row; y++)
		{
			if (HaveCubeWithTargetExChained(y, yCo))
			{
				if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  HaveCubeWithTarget [" + y + "," + yCo + "]");
				return false;
			}
			// A blocker seals the column, so nothing beyond it can fall to this cell and the scan
			// stops.
			if (StageManager.GetInstance().BackgroundBlockWall(y, yCo))
			{
				break;
			}

			if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(y, yCo))
			{
				break;
			}
			if (IsCubeBug(y, yCo))
			{
				break;
			}
			if (StageManager.GetInstance().BackgroundBlockMushroomAll(y, yCo))
			{
				break;
			}




			// This recursion always looks at higher row indices, so its depth is bounded by the
			// row count. A cell that can take a slide means a cube may still arrive through this
			// column.
			if (CanSlideFromLeft(y, yCo) || CanSlideFromRight(y, yCo))
			{
				if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  CanSlideFromLeft or right");
				return false;
			}
		}



		return true;
	}
}
