/*
 * Handles the board bookkeeping after a cube is destroyed, transformed or grown. It clears the
 * cell in _data, drops the object from allCubes, forwards to NotifyDestroyCubes, lets the cubes
 * above fall with FallOneLevel, and lowers layered mud or wall backgrounds by one step per call.
 * Many helpers have two lookup paths: when _userCubesReflection is false they scan allCubes by
 * coordinates, and otherwise they index the cubesTypeReflection and cubesScriptReflection grids
 * after checking bounds against row and colum. Most handlers end by setting
 * _pendingCheckIfCanSwitch and resetting _pendingCheckFrameIndex. backgroundBlockDestroyFlag is
 * shared state that makes some per-cell effects happen only once while it stays set.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Reports whether cell (xCo, yCo) holds an ordinary cube, counting it by its current position
	/// (GetCOX/GetCOY). Bug, pig and flower cubes are ignored, and so are cubes trapped with
	/// TrappedType 2.
	/// </summary>
	private bool HaveCubeWithTarget(int xCo, int yCo)
    {
        if (!_userCubesReflection)
        {
            // In list mode there is no bounds check: an off-board coordinate simply matches no
            // cube and returns false.
            foreach (GameObject cu in allCubes)
            {
                GameCube c = cu.GetComponent(typeof(GameCube)) as GameCube;
                if(c.Trapped && c.TrappedType == 2)continue;
                if (c.IsBugCube()) continue;
                if (c.IsPigCube()) continue;
                if (c.IsFlowerCube()) continue;
                if (c.GetCOX() == xCo && c.GetCOY() == yCo)
                {
                    return true;
                }
            }
            return false;
        }
        else
        {
            // The grid path must reject off-board coordinates before indexing, because indexing
            // the arrays out of range would throw.
            if (xCo < 0 || xCo >= row) return false;
            if (yCo < 0 || yCo >= colum) return false;
            // A type value of zero or less marks the cell as empty, so the script array is not
            // consulted.
            if (cubesTypeReflection[xCo, yCo] > 0)
            {
                GameCube c = cubesScriptReflection[xCo, yCo];
                if(c.Trapped && c.TrappedType == 2)return false;
                if (c.IsBugCube()) return false;
                if (c.IsPigCube()) return false;
                if (c.IsFlowerCube()) return false;
                return true;
            }
        }
        return false;
    }
	
	// 1.20
	public void NotifyBugDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
        // The cell is zeroed and the cube removed from allCubes before FallOneLevel runs, so
        // list-mode lookups such as HaveCubeWithTarget no longer find it at (xCo, yCo).
        _data[xCo, yCo] = 0;

		allCubes.Remove(cube);
		
		GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		FallOneLevel(xCo, yCo);
		
		// Setting the flag with the frame counter at 0 requests a new switch check. Several
		// removals in one frame each restart the count from 0.
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}
	
	// 1.20
	public void NotifyEnemyDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
        // Follows the same sequence as bug removal, but also refreshes the top banner's target
        // display before the cubes above fall.
        _data[xCo, yCo] = 0;

		allCubes.Remove(cube);
		
		GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		
		GameTopBannerView.GetInstance().UpdateTargetObj();
		
		FallOneLevel(xCo, yCo);
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

    // 1.20
    public void NotifyEggGrowedAt(int xCo, int yCo, GameObject cube, int lastX, int lastY)
    {
		// An out-of-range last position on either axis falls back to the cube's own cell. For
		// example, lastX = -1 for an egg at (3,4) uses (3,4).
		if (lastX < 0 || lastX > row) {
			lastX = xCo;
			lastY = yCo;
		}
		
		if (lastY < 0 || lastY > colum) {
			lastX = xCo;
			lastY = yCo;
		}
		
		// Mud is lowered one level per call, and the first matching state wins: Mud3 becomes Mud2
		// ("FruitBgMud3"), Mud2 becomes Mud1 ("FruitBgMud2"), Mud1 becomes Mud ("FruitBgMud1"),
		// and Mud becomes Blank. A cell with no mud is left unchanged.
		if (StageManager.GetInstance().BackgroundMud(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundBlank(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";
			b.alpha=0;
			b.MarkAsChanged();
            // The effect position is read from the sprite before the background object is
            // destroyed on the next line.
            PlayMudowngradeEffect(b.transform.position);
			Destroy(b.gameObject);

        }
		else if (StageManager.GetInstance().BackgroundMud1(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";
			
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			// Surviving mud layers are kept fully visible at depth 10.
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundMud2(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud1(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud2";
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundMud3(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud2(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud3";
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		
	}



	/// <summary>
	/// Pokes the four orthogonal neighbours of the last position. No range check is applied here,
	/// so an edge cell passes off-board neighbours to CheckDestroyTypeWall.
	/// </summary>
	public void NotifyTrappedCubeDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY){
		CheckDestroyTypeWall(lastX - 1, lastY);
		CheckDestroyTypeWall(lastX + 1, lastY);
		CheckDestroyTypeWall(lastX, lastY - 1);
		CheckDestroyTypeWall(lastX, lastY + 1);
		
	}
	
	// 1. 40
    public void NotifyCubeChangeToMushroom(int xCo, int yCo, GameObject cube)
    {
		// Turns the cell into a mushroom background and removes the cube without calling
		// FallOneLevel. If the cell had mud, the mud level is carried over into the matching
		// mushroom-mud state and sprite.
		if (xCo < 0 || xCo > row) return;
		if(yCo < 0 || yCo > colum) return;

        GameObject background;
        UISprite _spr_background;
        // A background tile is created on demand if the cell has none, and then cached in
        // _backgroundBlock.
        if (_backgroundBlock[xCo, yCo] == null)
        {
            background = Instantiate(cubeBackgroundPrefab) as GameObject;
            background.transform.parent = _backgroundPanel.transform;
            background.transform.localScale = new Vector3(tileWidth, tileHeight, 1f);
            // xCo selects the row and yCo the column, so x comes from yCo. For example, with
            // tileWidth 80, cell (2,3) gets local x 240 and local y 2 * tileHeight.
            background.transform.localPosition = new Vector3(yCo * tileWidth, xCo * tileHeight, 1f);
            _spr_background = background.GetComponent(typeof(UISprite)) as UISprite;
            _backgroundBlock[xCo, yCo] = background;
        }
        else
        {
            background = _backgroundBlock[xCo, yCo];
            _spr_background = background.GetComponent(typeof(UISprite)) as UISprite;
        }
		
		if (StageManager.GetInstance().BackgroundMud(xCo, yCo))
        {
            StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);
            _spr_background.spriteName = "CubeMushroomMud";
		}
		else if (StageManager.GetInstance().BackgroundMud1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);
			_spr_background.spriteName = "CubeMushroomMud1"; 
		}
		else if (StageManager.GetInstance().BackgroundMud2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);
			_spr_background.spriteName = "CubeMushroomMud2";
		}
		else if (StageManager.GetInstance().BackgroundMud3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlankMushroomMud3(xCo, yCo);
			_spr_background.spriteName = "CubeMushroomMud3";
		}
		else
		{
			// With no mud present, the cell is stored as Wall1 and shown with the plain mushroom
			// sprite.
			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
			_spr_background.spriteName = "CubeMushroom";
		}

		// The cube's entries in allCubes, _cubeData and _data are all cleared before
		// NotifyDestroyCubes is called.
		allCubes.Remove(cube);
		_cubeData[xCo, yCo] = null;
        _data[xCo, yCo] = 0;
		
		NotifyDestroyCubes(xCo, yCo, cube);
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
    }
	
	// 1.20
	public void NotifyCubeChangeToPowerCube(int xCo, int yCo, GameObject cube, int lastX, int lastY, bool checkWall = true)
    {
		// The cube itself stays on the board. Only the background under its last position is
		// lowered one mud level, or marked gold if it has no mud.
		if (lastX < 0 || lastX > row) {
			lastX = xCo;
			lastY = yCo;
		}
		
		if (lastY < 0 || lastY > colum) {
			lastX = xCo;
			lastY = yCo;
		}
		
		if (StageManager.GetInstance().BackgroundMud(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundBlank(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";
			b.alpha=0;
			b.MarkAsChanged();
            PlayMudowngradeEffect(b.transform.position);
            Destroy(b.gameObject);
		}
		else if (StageManager.GetInstance().BackgroundMud1(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";                           
            PlayMudowngradeEffect(b.transform.position);
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
			
		}
		else if (StageManager.GetInstance().BackgroundMud2(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud1(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud2";
            
            b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundMud3(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud2(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud3";
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else
		{
			// A cell without mud becomes gold. Its sprite is only refreshed, and only if a
			// background block exists for it.
			StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
			
            if (_backgroundBlock[lastX, lastY] != null)
            {
                UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
                b.MarkAsChanged();
            }
            else
            {
            }
		}

		// Passing checkWall = false skips the neighbour wall checks, while the switch check is
		// still requested.
		if (checkWall)
        {
            CheckDestroyTypeWall(lastX - 1, lastY);
            CheckDestroyTypeWall(lastX + 1, lastY);
            CheckDestroyTypeWall(lastX, lastY - 1);
            CheckDestroyTypeWall(lastX, lastY + 1);
		} else 
        {
		}
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
    }
	
	// 1.20
	public void NotifyCubeDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY, bool checkWall = true)
    {
        // Main removal path: the background is lowered, the cube is unregistered, the column
        // falls, neighbouring walls are checked and a switch check is requested, in that order.
        _data[xCo, yCo] = 0;
		
		// The GameCube component is read first because bug, pig and flower cubes must leave the
		// background untouched.
		GameCube c = cube.GetComponent(typeof(GameCube)) as GameCube;
		
		if (lastX < 0 || lastX > row) {
			lastX = xCo;
			lastY = yCo;
		}
		
		if (lastY < 0 || lastY > colum) {
			lastX = xCo;
			lastY = yCo;
		}
		
		// For these cube kinds no background state changes at all, not even gold marking.
		if (c.IsBugCube() || c.IsPigCube() || c.IsFlowerCube())
		{
		}
		else if (StageManager.GetInstance().BackgroundMud(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundBlank(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";
			
			b.alpha=0;
			b.MarkAsChanged();
            PlayMudowngradeEffect(b.transform.position);
            Destroy(b.gameObject);
		}
		else if (StageManager.GetInstance().BackgroundMud1(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud1";
			
            b.alpha = 1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundMud2(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud1(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud2";
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundMud3(lastX, lastY))
		{
			StageManager.GetInstance().SetBackgroundMud2(lastX, lastY);
			
			UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
			b.spriteName = "FruitBgMud3";
			b.alpha=1;
			b.MarkAsChanged();
			b.transform.localPosition=new Vector3(b.transform.localPosition.x,b.transform.localPosition.y,b.transform.localPosition.z);
			b.depth=10;
            PlayMudowngradeEffect(b.transform.position);
        }
		else if (StageManager.GetInstance().BackgroundBlockBLANK_W(lastX, lastY)){
			StageManager.GetInstance().SetBackgroundGoldH(lastX, lastY);
			
			if (_backgroundBlock[lastX, lastY] != null)
			{
				UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
                if (SJQMode)
                {
                    b.spriteName = "cubeBackground2";
                }
                else
                {
					b.spriteName = "cubeBackground";
                }
				b.alpha=1;
				b.MarkAsChanged();
			}
			else
			{
			}
		}
		else
		{
			StageManager.GetInstance().SetBackgroundGold(lastX, lastY);
			
			if (_backgroundBlock[lastX, lastY] != null)
			{
				UISprite b = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
				b.MarkAsChanged();
			}
			else
			{
			}
		}
		
		allCubes.Remove(cube);
		
		GetInstance().NotifyDestroyCubes(xCo, yCo, cube);
		
		// FallOneLevel runs after NotifyDestroyCubes and after the cube has left allCubes.
		FallOneLevel(xCo, yCo);
		
		if (checkWall)
        {
            CheckDestroyTypeWall(lastX - 1, lastY);
            CheckDestroyTypeWall(lastX + 1, lastY);
            CheckDestroyTypeWall(lastX, lastY - 1);
            CheckDestroyTypeWall(lastX, lastY + 1);
		} else 
        {
		}
		
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
    }
	
	public void DestroyBackgroundChui(int xCo, int yCo)
	{
	}
    /// <summary>
    /// Lowers the cell's background by one step: Blank becomes Gold with a fall sound, Wall2
    /// becomes Wall1 with a wall effect, and Mushroom becomes Blank with a wall effect and a
    /// NotifyWallDestroyed call. Any other state is left unchanged.
    /// </summary>
    public void DestroyWallByChui(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return;
        if (yCo < 0 || yCo >= colum) return;

		if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
        {
			StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
			
            UISprite _spr_background = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            _spr_background.spriteName = "cubeBackground1";
            _spr_background.alpha = 1f;
			_spr_background.MarkAsChanged();
			
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_FALL_GROUND, 100, 3);
        }
		else if (StageManager.GetInstance().BackgroundBlockWall2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
			
			UISprite _spr_background = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			_spr_background.spriteName="cubeBackground7";
			_spr_background.alpha = 1f;
			_spr_background.MarkAsChanged();
			
			//wall destroy effect
			GameObject wallEffect = Instantiate(DestroyWallEffectPrefab) as GameObject;
			// The effect is placed at the sprite's world position, offset 0.1 toward negative z.
			wallEffect.transform.position = new Vector3(_spr_background.transform.position.x,_spr_background.transform.position.y,_spr_background.transform.position.z - 0.1f);
		}
		else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
			
			UISprite _spr_background = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			_spr_background.spriteName = "cubeBackground";
			_spr_background.alpha = 1f;
			_spr_background.MarkAsChanged();
			
			//wall destroy effect
			GameObject wallEffect = Instantiate(DestroyWallEffectPrefab) as GameObject;
			wallEffect.transform.position = new Vector3(_spr_background.transform.position.x,_spr_background.transform.position.y,_spr_background.transform.position.z - 0.1f);
            // The cell is passed as both the destroyed position and the last position.
            NotifyWallDestroyed(xCo, yCo, xCo, yCo);
		}
    }


    /// <summary>
    /// Finds the cube whose previous cell is (xCo, yCo) and raises its OutputNum by 1, or by 2 when
    /// _output2Flag is set. backgroundBlockDestroyFlag makes further calls for the same cell add
    /// nothing while the flag stays set.
    /// </summary>
    public void IncreaseFruitsOutputWithTargetByTarget(int xCo, int yCo)
    {
		
        if (!_userCubesReflection)
        {
            foreach (GameObject cube in allCubes)
            {
                if (cube == null) continue;
                GameCube c = cube.GetComponent(typeof(GameCube)) as GameCube;
                // If the flag is already set, the loop runs to the end with no change.
                if (c.GetPrevX() == xCo && c.GetPrevY() == yCo && backgroundBlockDestroyFlag[xCo, yCo] == false)
                {
                    c.OutputNum++;
                    if (_output2Flag)
                    {
                        c.OutputNum++;
                    }
                    backgroundBlockDestroyFlag[xCo, yCo] = true;
                    return;
                }
            }
        }
        else
        {
            if (xCo < 0 || xCo >= row) return;
            if (yCo < 0 || yCo >= colum) return;

            // Only column yCo is scanned, from the lowest row index up. A cube whose previous cell
            // lies in another column is not found, and only the first match is credited.
            for (int i = 0; i < row; i++)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube c = cubesScriptReflection[i, yCo];
                    if(c == null)continue;
                    if (c.GetPrevX() == xCo && c.GetPrevY() == yCo && backgroundBlockDestroyFlag[xCo, yCo] == false)
                    {
                        c.OutputNum++;
                        if (_output2Flag)
                        {
                            c.OutputNum++;
                        }
                        backgroundBlockDestroyFlag[xCo, yCo] = true;
                        return;
                    }
                }
            }
        }

    }

    //for smash golden background destroyed
    //only called by golden background destroy
    public void IncreaseFruitsOutputWithTarget(int xCo, int yCo)
    {
        if (!_userCubesReflection)
        {
            foreach (GameObject cu in allCubes)
            {
                GameCube c = cu.GetComponent(typeof(GameCube)) as GameCube;
                if (c.GetPrevX() == xCo && c.GetPrevY() == yCo)
                {
                    c.OutputNum++;
                    if (_output2Flag)
                    {
                        c.OutputNum++;
                    }
                    return;
                }
            }
        }
        else
        {
            if (xCo < 0 || xCo >= row) return;
            if (yCo < 0 || yCo >= colum) return;

            for (int i = 0; i < row; i++)
            {
                if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
                {
                    GameCube c = cubesScriptReflection[i, yCo];
                    if (c.GetPrevX() == xCo && c.GetPrevY() == yCo)
                    {
                        c.OutputNum++;
                        if (_output2Flag)
                        {
                            c.OutputNum++;
                        }
                        return;
                    }
                }
            }
        }
    }
	
	// 1.20
	public void GrowPumpkingRandom(int xCo, int yCo)
	{
		// Makes four attempts, so up to four bullets are fired. Each attempt picks a random fruit
		// with GetARandomFruitForBeans and is skipped if that cell has no cube script.
		for (int i = 0; i < 4; i++) 
		{
			int xCo2, yCo2;
			GetARandomFruitForBeans(out xCo2, out yCo2);
			// Looks up the grid directly whichever lookup mode is active.
			if(cubesScriptReflection[xCo2,yCo2]==null) continue;
            
            GameObject obj = Instantiate(pumpkinBulletPrefab) as GameObject;
            obj.transform.parent = _gamePanel.transform;
            obj.transform.localPosition = GetCubePosition(xCo, yCo);
            // The bullet starts at the source cell and is pulled 10 units toward negative z from
            // the cube position.
            obj.transform.localPosition=new Vector3(obj.transform.localPosition.x,obj.transform.localPosition.y,obj.transform.localPosition.z-10);
            PumpkinBulletScript m_script = obj.GetComponent(typeof(PumpkinBulletScript)) as PumpkinBulletScript;
            m_script.SetBulletType(6);
            m_script.SetTargetCube(cubesScriptReflection[xCo2, yCo2]);
            // Each bullet fired adds one to FlyingBeansNum.
            GameEngine.GetInstance().FlyingBeansNum++;
		}
		
	}
	
	// 1.50
	private void GrowPumpkinWithTarget(int xCo, int yCo)
	{
		// Only the grid path acts. It pops a pumpkin at any of its four stages that stands in the
		// cell now, using DestroyMeByPower.
		if (!_userCubesReflection)
		{

		}
		else 
		{
			if (xCo < 0 || xCo >= row) return;
			if (yCo < 0 || yCo >= colum) return;	
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube c = cubesScriptReflection[xCo, yCo];
                if (c.GetCubeType() == BlockShape.BLOCK_TYPE_PUMPKIN1 || c.GetCubeType() == BlockShape.BLOCK_TYPE_PUMPKIN2 || c.GetCubeType() == BlockShape.BLOCK_TYPE_PUMPKIN3 || c.GetCubeType() == BlockShape.BLOCK_TYPE_PUMPKIN4)
                {
                    c.DestroyMeByPower();
                }
			}
		}
	}
	// 1.30
	private void GrowFlowerWithTarget(int xCo, int yCo)
	{
		// The list path matches flowers by previous position, while the grid path matches the cube
		// currently in (xCo, yCo).
		if (!_userCubesReflection)
		{
			foreach (GameObject cu in allCubes)
			{
				GameCube c = cu.GetComponent(typeof(GameCube)) as GameCube;
				if (c.GetPrevX() == xCo && c.GetPrevY() == yCo)
				{
					if (c.GetCubeType() == BlockShape.BLOCK_TYPE_FLOWER1 || c.GetCubeType() == BlockShape.BLOCK_TYPE_FLOWER2 || c.GetCubeType() == BlockShape.BLOCK_TYPE_FLOWER) {
                        c.DestroyMeByPower();
						return;
					}
				}
			}
		}
		else 
		{
			if (xCo < 0 || xCo >= row) return;
			if (yCo < 0 || yCo >= colum) return;	
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube c = cubesScriptReflection[xCo, yCo];
				int cubeType=c.GetCubeType();
				
				if(cubeType==BlockShape.BLOCK_TYPE_FLOWER1|| cubeType==BlockShape.BLOCK_TYPE_FLOWER2||cubeType==BlockShape.BLOCK_TYPE_FLOWER){
                    c.DestroyMeByPower();
                }
			}	
		}
	}
	
	// 1.30
	private void DestroyBugWithTarget(int xCo, int yCo)
	{
		// Destroys a fruit bug matched by previous position in list mode, or found at the current
		// cell in grid mode. The grid path also destroys a cube whose type equals
		// StageData.BACKGROUND_PIG.
		if (!_userCubesReflection)
		{
			foreach (GameObject cu in allCubes)
			{
				GameCube c = cu.GetComponent(typeof(GameCube)) as GameCube;
				if (c.GetPrevX() == xCo && c.GetPrevY() == yCo && (c.GetCubeType() == BlockShape.BLOCK_TYPE_FRUIT_BUG))
				{
					c.DestroyMe(0);
					return;
				}
			}
		}
		else 
		{
			if (xCo < 0 || xCo >= row) return;
			if (yCo < 0 || yCo >= colum) return;	
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube c = cubesScriptReflection[xCo, yCo];
				if (c.GetCubeType() == BlockShape.BLOCK_TYPE_FRUIT_BUG)c.DestroyMe(0);
				if (c.GetCubeType() == StageData.BACKGROUND_PIG) {
					c.DestroyMe(0);
				}
			}	
		}
	}
	// 1.20
	private void DestroyEnemyWithTarget(int xCo, int yCo)
	{
		// The flag lets each cell damage an enemy only once until it is cleared. This check runs
		// before the grid bounds checks.
		if(backgroundBlockDestroyFlag[xCo,yCo])return;
		
		if (!_userCubesReflection)
		{
			foreach (GameObject cu in allCubes)
			{
				GameCube c = cu.GetComponent(typeof(GameCube)) as GameCube;
				// Enemies step down one stage per hit: Boss becomes Strawberry, Strawberry becomes
				// Raspberry, and Raspberry is destroyed with its cell's background blanked.
				if (c.GetPrevX() == xCo && c.GetPrevY() == yCo)
				{
					if (c.GetCubeType() == BlockShape.BLOCK_TYPE_RASPBERRY ) {
						// The cube is matched by its previous cell, but the background blanked is
						// its current cell.
						StageManager.GetInstance().SetBackgroundBlank(c.GetCOX(), c.GetCOY());
						c.DestroyMe(0);
						backgroundBlockDestroyFlag[xCo,yCo]=true;
						return;
					}
					if(c.GetCubeType()==BlockShape.BLOCK_TYPE_STRAWBERRY){
						c.ChangeCubeType(BlockShape.BLOCK_TYPE_RASPBERRY);
						// _data is updated along with the cube so the type grid matches the new
						// stage.
						_data[c.GetCOX(), c.GetCOY()] = BlockShape.BLOCK_TYPE_RASPBERRY;
						backgroundBlockDestroyFlag[xCo,yCo]=true;
						return ;
					}
					if(c.GetCubeType()==BlockShape.BLOCK_TYPE_BOSS){
						c.ChangeCubeType(BlockShape.BLOCK_TYPE_STRAWBERRY);
						_data[c.GetCOX(), c.GetCOY()] = BlockShape.BLOCK_TYPE_STRAWBERRY;
						backgroundBlockDestroyFlag[xCo,yCo]=true;
						return ;
					}
				}
			}

		}
		else 
		{
			if (xCo < 0 || xCo >= row) return;
			if (yCo < 0 || yCo >= colum) return;	
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube c = cubesScriptReflection[xCo, yCo];
				if (c.GetCubeType() == BlockShape.BLOCK_TYPE_RASPBERRY ) {
					StageManager.GetInstance().SetBackgroundBlank(c.GetCOX(), c.GetCOY());
					c.DestroyMe(0);
					backgroundBlockDestroyFlag[xCo,yCo]=true;
					return;
				}
				if(c.GetCubeType()==BlockShape.BLOCK_TYPE_STRAWBERRY){
					c.ChangeCubeType(BlockShape.BLOCK_TYPE_RASPBERRY);
					_data[c.GetCOX(), c.GetCOY()] = BlockShape.BLOCK_TYPE_RASPBERRY;
					backgroundBlockDestroyFlag[xCo,yCo]=true;
					return ;
				}
				if(c.GetCubeType()==BlockShape.BLOCK_TYPE_BOSS){
					c.ChangeCubeType(BlockShape.BLOCK_TYPE_STRAWBERRY);
					_data[c.GetCOX(), c.GetCOY()] = BlockShape.BLOCK_TYPE_STRAWBERRY;
					backgroundBlockDestroyFlag[xCo,yCo]=true;
					return ;
				}
			}	
		} 
	}


	/// <summary>
	/// Holds the count of gather bullets still in flight; it is read by HaveGatherBulletFlying.
	/// </summary>
	public int FlyingGatherBulletNum {
		get{
			return flyingGatherBulletNum;
		}
		set{
			flyingGatherBulletNum=value;
		}
	}
	public bool HaveGatherBulletFlying(){
		return flyingGatherBulletNum>0;
	}

    /// <summary>
    /// play mud downgrade effect
    /// </summary>
    /// <param name="worldPos">The world space position of the effect</param>
    private void PlayMudowngradeEffect(Vector3 worldPos)
    {
        // Spawns the mud effect under _gamePanel and plays the rock sound.
        GameObject _mudDowngrade = Instantiate(mudDowngradePrefab) as GameObject;
        _mudDowngrade.transform.parent = _gamePanel.transform;
        _mudDowngrade.transform.localScale = new Vector3(1f, 1f, 1f);
        // The world position is set first, so the half-tile local offset that follows is applied
        // in the panel's space. For example, tileWidth 80 shifts x by 40 to reach the cube centre.
        _mudDowngrade.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - 0.1f);
		// off set local position to center of the cube
		_mudDowngrade.transform.localPosition = new Vector3(_mudDowngrade.transform.localPosition.x + tileWidth / 2.0f, _mudDowngrade.transform.localPosition.y + tileHeight / 2.0f, _mudDowngrade.transform.localPosition.z);
		
		
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_ROCK, 100, 2);
    }

    private void PlayMushroomDowngradeEffect(Vector3 worldPos)
    {
    }
}
