using UnityEngine;
using System;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour
{
	private void CheckDestroyTypeWall(int xCo, int yCo)
	{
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
			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "cubeBackground7";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.position = new Vector3(theSprite.transform.position.x, theSprite.transform.position.y, theSprite.transform.position.z - 0.1f);

		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroom1";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroom1Mud";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}

		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroom1Mud1";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}


		else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;
			StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroom1Mud2";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);


			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroom";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroomMud";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);


			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroomMud1";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);


			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "CubeMushroomMud2";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();

			var pos = theSprite.transform.position;
			PlayMushroomDowngradeEffect(pos);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;


			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);


			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;

			theSprite.spriteName = "cubeBackground";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();


			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(theSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, theSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, theSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			UnityEngine.Object.Destroy(theSprite.gameObject);

			var theMashSplitComp = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			theMashSplitComp.spriteName = "splitMushroom";


			NotifyWallDestroyed(xCo, yCo, xCo, yCo);
		}

		else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundMud(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "FruitBgMud1";

			theSprite.alpha = 1;
			theSprite.MarkAsChanged();
			theSprite.transform.localPosition = new Vector3(theSprite.transform.localPosition.x, theSprite.transform.localPosition.y, theSprite.transform.localPosition.z);

			theSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(theSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, theSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, theSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var theMashSplitComp = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			theMashSplitComp.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "FruitBgMud2";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();
			theSprite.transform.localPosition = new Vector3(theSprite.transform.localPosition.x, theSprite.transform.localPosition.y, theSprite.transform.localPosition.z);
			theSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(theSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, theSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, theSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var theMashSplitComp = effectGo.GetComponent(typeof(UISprite)) as UISprite;
			theMashSplitComp.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && backgroundBlockDestroyFlag[xCo, yCo] == false)
		{
			backgroundBlockDestroyFlag[xCo, yCo] = true;

			StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);

			var bgBlock = this._backgroundBlock[xCo, yCo];
			var theComp = bgBlock.GetComponent(typeof(UISprite));
			var theSprite = theComp as UISprite;
			theSprite.spriteName = "FruitBgMud3";
			theSprite.alpha = 1;
			theSprite.MarkAsChanged();
			theSprite.transform.localPosition = new Vector3(theSprite.transform.localPosition.x, theSprite.transform.localPosition.y, theSprite.transform.localPosition.z);
			theSprite.depth = 10;

			var effectGo = UnityEngine.Object.Instantiate(DestroyWallEffectPrefab) as GameObject;
			effectGo.transform.parent = this._gamePanel.transform;
			effectGo.transform.position = new Vector3(theSprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * this.tileWidth / 2, theSprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * this.tileHeight / 2, theSprite.transform.position.z - 0.01f);
			effectGo.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);

			var theMashSplitComp = effectGo.GetComponent(typeof(UISprite)) as UISprite;

			theMashSplitComp.spriteName = "splitMushroom";

			NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);

		}
		else
		{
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

	private void RemoveFalling(GameObject obj)
	{

		if (this.fallingCubes.Contains(obj))
		{
			this.fallingCubes.Remove(obj);
		}
	}

	private bool CanSlideFromRight(int xCo, int yCo)
	{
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

	private bool CanSlideFromLeft(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row - 1)
		{
			return false;
		}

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

	private bool DoNotHaveCubesAbove(int xCo, int yCo)
	{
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




		for (int y = xCo + 1; y < row; y++)
		{
			if (HaveCubeWithTargetExChained(y, yCo))
			{
				if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  HaveCubeWithTarget [" + y + "," + yCo + "]");
				return false;
			}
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




			if (CanSlideFromLeft(y, yCo) || CanSlideFromRight(y, yCo))
			{
				if (verbose) UnityEngine.Debug.Log("DoNotHaveCubesAbove  FALSE  CanSlideFromLeft or right");
				return false;
			}
		}



		return true;
	}
}
