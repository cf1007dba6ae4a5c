/*
 * Runs the start, reshuffle and match-clearing logic of the board. GameStart resets the round
 * flags, reads the stage layout, centres the panels and allocates empty grids through
 * InitCubeData. GenerateRandomType picks each new type and, while the game is in the init state,
 * re-rolls it so no ready-made triple appears. CheckDisappearAll scans the visible nine-row window
 * and calls CheckDisappear on each cell, which measures the runs through that cell, starts a power
 * for long or crossing runs and destroys the matched cells. When no match and no switch is left,
 * GameReinit arms a reshuffle; WaitForCheckNewReinit checks the result and asks for another one,
 * and once reinitTryTimes exceeds 9 the stage is failed instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//every row has same count cube;
public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Looks for a free neighbour of cell (xCo, yCo) by trying the directions that follow d,
    /// numbered 1 to 8 and wrapping from 8 back to 1. Seven tries cover every direction except d
    /// itself; for example d = 3 tries 4, 5, 6, 7, 8, 1, 2 in that order. The first neighbour in
    /// the grid that is not a pig, enemy, egg, diamond, bug, chained or flower cube is returned,
    /// and null comes back when none qualifies.
    /// </summary>
    GameObject GetAdjcentFruitsR(int xCo, int yCo, int d)
    {
        GameCube script;
        for (int i = 0; i < 7; i++)
        {
            d++;
            // Wraps the direction so that d = 8 moves on to 1; this is why the order depends only
            // on the starting d.
            if (d > 8) d = 1;

            switch (d)
            {
                case 6://left					
                    // The first index is bounded by row and the second by colum, so every case
                    // checks the grid edge on the side it steps towards before it reads _cubeData.
                    if (xCo > 0 && _cubeData[xCo - 1, yCo] != null)
                    {
                        script = _cubeData[xCo - 1, yCo].GetComponent(typeof(GameCube)) as GameCube;
                        // The same exclusion list is used in all eight cases, so a change to which
                        // cube kinds count as free must be copied into each case.
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo - 1, yCo]);
                        }
                    }
                    break;
                case 1://up
                    if (yCo > 0 && _cubeData[xCo, yCo - 1] != null)
                    {
                        script = _cubeData[xCo, yCo - 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo, yCo - 1]);
                        }
                    }
                    break;
                case 7://left up
                    if (xCo > 0 && yCo > 0 && _cubeData[xCo - 1, yCo - 1] != null)
                    {
                        script = _cubeData[xCo - 1, yCo - 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo - 1, yCo - 1]);
                        }
                    }
                    break;
                case 4://right up
                    if (xCo < (row - 1) && yCo > 0 && _cubeData[xCo + 1, yCo - 1] != null)
                    {
                        script = _cubeData[xCo + 1, yCo - 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo + 1, yCo - 1]);
                        }
                    }
                    break;
                case 2://down
                    if (yCo < (colum - 1) && _cubeData[xCo, yCo + 1] != null)
                    {
                        script = _cubeData[xCo, yCo + 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo, yCo + 1]);
                        }
                    }
                    break;
                case 8://left down
                    if (xCo > 0 && yCo < (colum - 1) && _cubeData[xCo - 1, yCo + 1] != null)
                    {
                        script = _cubeData[xCo - 1, yCo + 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo - 1, yCo + 1]);
                        }
                    }
                    break;
                case 5://right down
                    if (xCo < (row - 1) && yCo < (colum - 1) && _cubeData[xCo + 1, yCo + 1] != null)
                    {
                        script = _cubeData[xCo + 1, yCo + 1].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo + 1, yCo + 1]);
                        }
                    }
                    break;
                case 3://right
                    if (xCo < (row - 1) && _cubeData[xCo + 1, yCo] != null)
                    {
                        script = _cubeData[xCo + 1, yCo].GetComponent(typeof(GameCube)) as GameCube;
                        if (!script.IsPigCube() && !script.IsEnemyCube() && !script.IsEggCube() && !script.IsDiamondCube() && !script.IsBugCube() && !script.IsChained() && !script.IsFlowerCube())
                        {
                            return (_cubeData[xCo + 1, yCo]);
                        }
                    }
                    break;
            }
        }


        return null;
    }


    IEnumerator WaitForCheckReinit()
    {
        // The delay lets the cubes that were just changed settle before the board is checked.
        yield return new WaitForSeconds(0.8f);
        _gameReinitFlaging = false;

        // CheckDisappearAll destroys any matches it finds as a side effect, so this branch is
        // empty on purpose; a reshuffle is only requested when there is no match and also no
        // possible switch.
        if (CheckDisappearAll())
        {
        }
        else if (!CheckIfCanSwitch())
        {
            Debug.Log("There is no swich you can do. Should restart this game!!! again");

            GameReinit();
        }
    }

    /// <summary>
    /// Returns true as soon as any cube in allCubes reports that it is still flying from a reinit;
    /// it returns false only when all of them have landed.
    /// </summary>
    bool HaveCubesReinitFlying()
    {
        GameCube script;
        foreach (GameObject cube in allCubes)
        {
            script = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsReinitFlying()) return true;
        }
        return false;
    }

    IEnumerator WaitForCheckNewReinit()
    {
        // Polls every half second, so the board is checked only after every reshuffled cube has
        // reached its place.
        while (HaveCubesReinitFlying())
        {
            yield return new WaitForSeconds(0.5f);
        }
        // The background block flags are reset after the cubes have landed and before the match
        // check runs.
        ResetBackgroundBlockFlags();
        yield return new WaitForSeconds(0.75f);

        // IsGameReiniting stays true up to this point, so other code that tests it keeps waiting
        // until the settle delay is over.
        _gameNewReinitFlaging = false;

        if (CheckDisappearAll())
        {
            // A reshuffle that produced a match or a legal switch resets the attempt count. Only
            // the branch that asks for another reshuffle leaves reinitTryTimes as it is, so
            // repeated failures build up towards the limit in GameReinitNew.
            reinitTryTimes = 0;
        }
        else if (!CheckIfCanSwitch())
        {
            Debug.Log("There is no swich you can do. Should restart this game!!! again");

            GameReinit();
        }
        else
        {
            reinitTryTimes = 0;
        }
    }

    /// <summary>
    /// Arms the frame-driven reinit pass with frame index 0, starting at x = row - 1 and y = 0.
    /// IsGameReiniting reports true until _gameReinitFlaging is cleared, for example by
    /// WaitForCheckReinit.
    /// </summary>
    public void GameReinitEx()
    {
        _gameReinitFlaging = true;
        _gameReinitFrameIndex = 0;

        _gameReinitX = row - 1;
        _gameReinitY = 0;
    }

    public bool IsGameReiniting()
    {
        return _gameReinitFlaging || _gameNewReinitFlaging;
    }


    /// <summary>
    /// Sets the x and y scale of every ordinary cube to ts and keeps z at 1. Power, chained,
    /// flower, egg, bug, pig and trapped cubes are skipped, so they keep their own scale.
    /// </summary>
    void SetAllCubesScale(float ts)
    {
        GameCube script;
        foreach (GameObject cube in allCubes)
        {
            script = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsPowerCube() || script.IsChained() || script.IsFlowerCube() || script.IsEggCube() || script.IsBugCube() || script.IsPigCube() || script.IsFlowerCube() || script.Trapped) continue;
            cube.transform.localScale = new Vector3(ts, ts, 1);
        }
    }

    /// <summary>
    /// Gives a new random type to each ordinary cube. It walks the children of _gamePanel rather
    /// than allCubes, and children without a GameCube are skipped by the null check. Special,
    /// chained and trapped cubes keep their types.
    /// </summary>
    void ReinitCubesTypes()
    {
        GameCube script;
        int ct;
        int cc = _gamePanel.transform.childCount;
        for (int i = 0; i < cc; i++)
        {
            script = _gamePanel.transform.GetChild(i).GetComponent(typeof(GameCube)) as GameCube;
            if (script == null) continue;

            if (script.IsPowerCube() || script.IsChained() || script.IsFlowerCube() || script.IsEggCube() || script.IsBugCube() || script.IsPigCube() || script.IsEnemyCube() || script.IsDiamondCube() || script.Trapped) continue;

            // The int overload of Random.Range excludes its upper bound, so a count of 5 gives a
            // type from 1 to 5.
            ct = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
            script.SetCubeType(ct, false);
            // The cube's own coordinates are passed along with the new type, so the shared grid
            // data follows the change.
            NotifyCubeTypeChangedNoCheck(script.GetCOX(), script.GetCOY(), ct);
        }
    }

    public void GameReinit()
    {
        GameReinitNew();
    }


    /// <summary>
    /// Once more than nine attempts have been counted, the game is destroyed and the stage-failed
    /// window is shown instead of another reshuffle. Otherwise this only arms the new-reinit state
    /// with frame index 0.
    /// </summary>
    public void GameReinitNew()
    {
        if (reinitTryTimes > 9)
        {
            GetInstance().GameDestroy();
            MessageWindow.GetInstance().StageFailed(true);
            return;
        }

        _gameNewReinitFlaging = true;
        _gameNewReinitFrameIndex = 0;
    }

    /// <summary>
    /// Caches the four gather types of the current stage, so later reads through GetGatherType do
    /// not go back to StageManager.
    /// </summary>
    public void GenerateGatherType()
    {
        gatherType1 = StageManager.GetInstance().GetGatherType(1);
        gatherType2 = StageManager.GetInstance().GetGatherType(2);
        gatherType3 = StageManager.GetInstance().GetGatherType(3);
        gatherType4 = StageManager.GetInstance().GetGatherType(4);
    }

    /// <summary>
    /// Slots 1 to 4 return their cached gather type; any other slot returns 0.
    /// </summary>
    public int GetGatherType(int ii)
    {
        if (ii == 1) return gatherType1;
        else if (ii == 2) return gatherType2;
        else if (ii == 3) return gatherType3;
        else if (ii == 4) return gatherType4;

        return 0;
    }


    /// <summary>
    /// Records the first two trapped cubes found in allCubes order, together with their types. Any
    /// further trapped cubes are ignored, and both references stay null when there are none.
    /// </summary>
    public void GenerateTrappedCubes()
    {
        _trappedFruit1 = null;
        _trappedFruit2 = null;
        foreach (GameObject cube in allCubes)
        {
            GameCube script = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (!script.Trapped)
            {
                continue;
            }
            if (_trappedFruit1 == null)
            {
                _trappedFruit1 = cube;
                _trappedFruit1Type = script.GetCubeType();
            }
            else if (_trappedFruit2 == null)
            {
                _trappedFruit2 = cube;
                _trappedFruit2Type = script.GetCubeType();
            }
        }
    }

    public bool UserPlayedThisRound { get { return _userPlayedThisRound; } }

    /// <summary>
    /// The order matters here: the state is set to GAME_STATE_INIT before InitCubeData, because
    /// GenerateRandomType avoids ready-made triples only in that state. Stage data is reloaded
    /// before the gaps, moves and modes are read from it.
    /// </summary>
    public void GameStart()
    {
        //把标志之类的任何状态放在此处，所有初始都在这儿。

        gameInitFinished = false;

        _switching = false;
        _checkFruitsMovingFlag = false;

        _userPlayedThisRound = false;

        // The time of the last match starts at the moment the game starts.
        lastMatchTime = System.DateTime.Now;

        _gameReinitFlaging = false;
        _gameNewReinitFlaging = false;

        _newGameFlag = true;

        GameView.GetInstance().Score = 0;

        matchCombo = 0;
        totalJewels = 0;

        stage3PowerFlag = true;
        stage2PowerFlag = true;

        _currentDiamondNum = 0;

        ToState(GAME_STATE_INIT); //本游戏游戏场景开始

        // The start time is kept when GameStart is called while a game is already playing, so a
        // restart during play does not reset it.
        if (!_gamePlaying)
        {
            _gameStartTime = System.DateTime.Now;
        }

        _gamePause = false;

        _pendingGameLose = false;
        _gamePlaying = true;

        _gamePendingV = false;

        StageManager.GetInstance().ReInitStageData(GameView.GetInstance().Stage);
        _cubeTypeCount = StageManager.GetInstance().CubeTypeCount;

        int leftGap = StageManager.GetInstance().GetLeftGap();
        int rightGap = StageManager.GetInstance().GetRightGap();
        int topGap = StageManager.GetInstance().GetTopGap();
        int bottomGap = StageManager.GetInstance().GetBottomGap();

        // Each panel is shifted by widthSum / 2 - leftGap * tileWidth, which equals (rightGap -
        // leftGap) * tileWidth / 2. For example, gaps of 1 and 3 with a tile width of 80 give 160
        // - 80 = 80, so the board moves 80 units to the right.
        float widthSum = (leftGap + rightGap) * tileWidth;
        float heightSum = (bottomGap + topGap) * tileHeight;

        // The vertical offset is computed the same way from the top and bottom gaps, but only for
        // boards of up to nine rows. Taller boards keep y at 0, and the particle panel then stays
        // at the origin.
        if (row <= 9)
        {
            _gamePanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, heightSum / 2 - bottomGap * tileHeight, 0);
            _backgroundPanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, heightSum / 2 - bottomGap * tileHeight, 0);
            _backgroundTilePanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, heightSum / 2 - bottomGap * tileHeight, 0);
            _powerPanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, heightSum / 2 - bottomGap * tileHeight, 0);
            _gameParticleObjs.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, heightSum / 2 - bottomGap * tileHeight, 0);
        }
        else
        {
            _gamePanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, 0, 0);
            _backgroundPanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, 0, 0);
            _backgroundTilePanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, 0, 0);
            _powerPanel.transform.localPosition = new Vector3(widthSum / 2 - leftGap * tileWidth, 0, 0);
            _gameParticleObjs.transform.localPosition = new Vector3(0, 0, 0);
        }

        GenerateGatherType();

        if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_DIAMOND || StageManager.GetInstance().IsGatherDiamond())
        {
            GenerateDiamondPos();
        }

        // Booster 1 adds five moves before UpdateMoves runs, so the banner shows the raised count.
        if (JMBoosterPanel.GetInstance().IsBoostEnable(1)) StageManager.GetInstance().StageMoves += 5;

        if (JMBoosterPanel.GetInstance().IsBoostEnable(3)) _output2Flag = true;
        else _output2Flag = false;

        GameTopBannerView.GetInstance().UpdateMoves();

        BossManager.GetInstance().InitBossdata();

        if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_BOSS)
        {
            // The fish object is hidden only in boss mode and shown in every other mode.
            fishObject.active = false;
        }
        else
        {
            fishObject.active = true;
        }

        // The view window and the background are built before the cube grids are allocated.
        InitViewWindow();
        GenerateGameBackground();

        InitCubeData();

        InitCubeFocus();

    }

    void InitCubeFocus()
    {
    }

    /// <summary>
    /// Allocates fresh row by colum grids and new collections for the board. The references to
    /// earlier cubes are dropped here, but no GameObject is destroyed by this method.
    /// </summary>
    void InitCubeData()
    {
        _data = new int[row, colum];
        _cubeData = new GameObject[row, colum];

        birthQueue = new Queue();
        fallingCubes = new ArrayList();
        allCubes = new ArrayList();

        cubesTypeReflection = new int[row, colum];
        cubesScriptReflection = new GameCube[row, colum];
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                cubesTypeReflection[i, j] = 0;
            }
        }

        // Resets the indices of the frame-by-frame fill to the first cell.
        _gameInitIndexX = 0;
        _gameInitIndexY = 0;
        _gameInitFrameIndex = 0;

        // A value of -1 means that no cube is pressed.
        _pressedCubeX = -1;
        _pressedCubeY = -1;

    }

    /// <summary>
    /// Switches to newState and returns the state it replaced, so a caller can restore it later.
    /// </summary>
    int ToState(int newState)
    {
        int curState = _gameState;
        _gameState = newState;

        return curState;
    }

    bool InState(int state)
    {
        return (_gameState == state);
    }

    /// <summary>
    /// Places a new cube above the board. Its x position comes from yCo: (yCo + 1) * tileWidth -
    /// tileWidth / 2 is the centre of column yCo, so yCo 2 with a tile width of 80 gives 200. Its y
    /// position is one tile above a height of row tiles.
    /// </summary>
    void SetBirthPlace(GameObject obj, int xCo, int yCo)
    {
        obj.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2, (row + 1) * tileHeight, 0);
    }

    /// <summary>
    /// Returns -1 for coordinates outside the grid or for an empty cell; otherwise it returns the
    /// type stored in _data.
    /// </summary>
    int GetCubeTypeEx(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return -1;
        if (yCo < 0 || yCo >= colum) return -1;

        if (_cubeData[xCo, yCo] == null) return -1;

        return _data[xCo, yCo];
    }

    public int CurrentDiamondNum { get { return _currentDiamondNum; } set { _currentDiamondNum = value; } }

    /// <summary>
    /// Picks a random column from 0 to colum - 1 and draws again while the top row of that column
    /// is a blank, a full mushroom block or a wall, or while diamonds are forbidden there. The
    /// result is stored in _nextDiamondPos.
    /// </summary>
    void GenerateDiamondPos()
    {
        _nextDiamondPos = UnityEngine.Random.Range(0, colum);

        while (StageManager.GetInstance().BackgroundBlankFruitBug(StageManager.GetInstance().GetToppestRow(), _nextDiamondPos) ||
               StageManager.GetInstance().BackgroundBlockMushroomAll(StageManager.GetInstance().GetToppestRow(), _nextDiamondPos) ||
               StageManager.GetInstance().IsDiamondForbiddenBirthInColum(_nextDiamondPos) ||
               StageManager.GetInstance().BackgroundBlockWall(StageManager.GetInstance().GetToppestRow(), _nextDiamondPos))
        {
            _nextDiamondPos = UnityEngine.Random.Range(0, colum);
        }

        Debug.Log("GenerateDiamondPos IIIIIIIIIII  pos=" + _nextDiamondPos);
    }


    /// <summary>
    /// Finds a type by a linear search of allCubes, comparing each cube's own coordinates rather
    /// than reading _cubeData. Coordinates where no cube sits, such as a negative index, give -1.
    /// </summary>
    int GetCubeTypeEx1(int xCo, int yCo)
    {
        GameCube script;
        foreach (GameObject cube in allCubes)
        {
            script = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (script.GetCOX() == xCo && script.GetCOY() == yCo)
            {
                return script.GetCubeType();
            }
        }

        return -1;
    }

    /// <summary>
    /// During the init fill the new type is drawn again until it no longer forms a triple with the
    /// two cells before it along either index. Outside init, a cell in the top row may become a
    /// diamond instead. Finally, in bird-gather stages the egg replacement type is turned into an
    /// egg.
    /// </summary>
    int GenerateRandomType(int xCo, int yCo)
    {
        int ct = UnityEngine.Random.Range(1, _cubeTypeCount + 1);

        if (InState(GAME_STATE_INIT))
        {
            // In bird-gather stages a neighbouring egg is compared as the egg replacement type,
            // because a new cube of that type becomes an egg at the end of this method.
            int infa = GetCubeTypeEx1(xCo - 1, yCo);
            if (StageManager.GetInstance().IsGatherBird() && infa == BlockShape.BLOCK_TYPE_EGG)
            {
                infa = StageManager.GetInstance().GetEggReplaceCubeType();
            }

            int infb = GetCubeTypeEx1(xCo - 2, yCo);
            if (StageManager.GetInstance().IsGatherBird() && infb == BlockShape.BLOCK_TYPE_EGG)
            {
                infb = StageManager.GetInstance().GetEggReplaceCubeType();
            }

            int infc = GetCubeTypeEx1(xCo, yCo - 1);
            if (StageManager.GetInstance().IsGatherBird() && infc == BlockShape.BLOCK_TYPE_EGG)
            {
                infc = StageManager.GetInstance().GetEggReplaceCubeType();
            }

            int infd = GetCubeTypeEx1(xCo, yCo - 2);
            if (StageManager.GetInstance().IsGatherBird() && infd == BlockShape.BLOCK_TYPE_EGG)
            {
                infd = StageManager.GetInstance().GetEggReplaceCubeType();
            }

            // Example: if the two cells before it along the first index are both type 3 and ct is
            // 3, then ct is drawn again. A match with only one of the two cells is allowed.
            while ((ct == infa && ct == infb) || (ct == infc && ct == infd))
            {
                ct = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
            }
        }

        // Diamonds can only appear outside init, in the top row, and in columns where diamond
        // births are allowed.
        if (!InState(GAME_STATE_INIT) && xCo == StageManager.GetInstance().GetToppestRow() && !StageManager.GetInstance().IsDiamondForbiddenBirthInColum(yCo))
        {
            if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_DIAMOND || StageManager.GetInstance().IsGatherDiamond())
            {
                // The count held in _currentDiamondNum is added to StageManager's DiamondNum, and
                // no diamond is made once the sum reaches the target.
                if (_currentDiamondNum + StageManager.GetInstance().DiamondNum < StageManager.GetInstance().TargetDiamondNum)
                {
                    // With a count of 0 a diamond is forced. With a count of exactly 1 there is a
                    // one in twenty chance, because Range(0, 20) returns 0 to 19 and only 1
                    // passes. A count above 1 adds no diamond.
                    if (_currentDiamondNum < 1)
                    {
                        ct = BlockShape.BLOCK_TYPE_DIAMOND;
                        _currentDiamondNum++;
                    }
                    else if (_currentDiamondNum == 1)
                    {
                        if (UnityEngine.Random.Range(0, 20) == 1)
                        {
                            ct = BlockShape.BLOCK_TYPE_DIAMOND;
                            _currentDiamondNum++;
                        }
                    }
                }
            }
        }

        // This turns the replacement type into an egg in every state, including a type that was
        // just re-rolled during init.
        if (StageManager.GetInstance().IsGatherBird() && ct == StageManager.GetInstance().GetEggReplaceCubeType()) ct = BlockShape.BLOCK_TYPE_EGG;

        return ct;
    }


    ///////////////////////////////////////////////////////////////////

    public int GetMagicFactor()
    {
        return magicFactor;
    }

    /// <summary>
    /// Scans the first index from _currentWindowStartRow through the eight rows after it, and the
    /// whole second index. Cells that are already being destroyed are skipped, so a cell cleared
    /// earlier in the same scan is not counted again. Returns true if any cell started a match.
    /// </summary>
    public bool CheckDisappearAll()
    {
        bool ret = false;

        for (int i = _currentWindowStartRow; i < _currentWindowStartRow + 9; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                //continue IS BETTER FORM like "if(.) continue;" 

                if (ISDestroying(i, j)) continue;

                if (CheckDisappear(i, j)) ret = true;
            }
        }

        return ret;
    }

    public void PlayAnimBuff(int abType)
    {
    }

    /// <summary>
    /// Counts the run of the same type along each index through (xCo, yCo). A run of five or more,
    /// two crossing runs of three or more, or a run of four starts a power. Each run of three or
    /// more then has its cells destroyed, and the method returns true.
    /// </summary>
    bool CheckDisappear(int xCo, int yCo)
    {
        int i, j;

        bool ret = false;

        int horiLeftCount = 0;
        int horiRightCount = 0;

        int horiMax = 0;
        int vertMax = 0;

        int extraGem = 0;

        int matchType = 0;

        // An empty cell or a cell outside the nine-row window never starts a match.
        if (_cubeData[xCo, yCo] == null)
        {
            return (ret);
        }

        if (xCo < _currentWindowStartRow || xCo >= (_currentWindowStartRow + 9))
        {
            return (ret);
        }

        matchType = _data[xCo, yCo];

        GameCube script1 = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        //return false when i__am_super_bomb
        if (script1.IsPowerSuperBomb())
        {
            return false;
        }

        // Apart from eggs and cubes whose GetCubeType is 7, only types 1 to 6 in _data can be
        // matched.
        if (!script1.IsEggCube() && script1.GetCubeType() != 7)
        {
            if (matchType > 6 || matchType <= 0)
            {
                return false;
            }
        }

        // The left count is limited to the window. The loop is left early by setting j to -1,
        // which fails the loop test after the decrement.
        i = 1;
        int horiLeftMatchBegin = xCo;
        j = xCo - 1;
        for (; j >= _currentWindowStartRow; j--)
        {

            if (IsCubeOfType(j, yCo, _data[xCo, yCo]))
            {
                i = i + 1;
                horiLeftCount++;
                horiLeftMatchBegin = j;
            }
            else
            {
                j = (-1);
            }
        }

        j = xCo + 1;
        // Setting j to 100 ends the rightward loop; this works only while the window ends below
        // index 100.
        for (; j < _currentWindowStartRow + 9; j++)
        {
            if (IsCubeOfType(j, yCo, _data[xCo, yCo]))
            {
                i = i + 1;
                horiRightCount++;
            }
            else
            {
                j = 100;
            }
        }

        // horiAllCount includes the cell itself, so two equal cells on the left and one on the
        // right give 4.
        int horiAllCount = i;

        i = 1;

        // The count along the second index covers 0 to colum - 1 and is not limited to the window.
        int vertUpMatchBegin = yCo;
        j = yCo - 1;

        //cube count of the negative direction
        for (; j >= 0; j--)
        {
            if (IsCubeOfType(xCo, j, _data[xCo, yCo]))
            {
                i = i + 1;
                vertUpMatchBegin = j;
            }
            else
            {
                j = (-1);
            }
        }

        j = yCo + 1;

        //cube count of the positive direction
        for (; j < colum; j++)
        {
            if (IsCubeOfType(xCo, j, _data[xCo, yCo]))
            {
                i = i + 1;
            }
            else
            {
                j = 100;
            }
        }

        int vertAllCount = i;

        int pieceCountMatched = -1;

        // Powers are chosen in priority order: five or more in a line, then a cross of two threes,
        // then four along the second index, then four along the first index. The pieceCountMatched
        // values are 5, 1, 3 and 2 for these cases.
        if (horiAllCount >= 5 || vertAllCount >= 5)
        {
            pieceCountMatched = 5;

            if (horiAllCount >= 5)
            {
                // The checks find how far the run reaches on the negative side, and the call
                // passes the cell itself plus four more cells of the same run. Example: a run from
                // xCo - 2 to xCo + 2 fails the xCo - 4 and xCo - 3 tests and passes xCo + 1, xCo +
                // 2, xCo - 2 and xCo - 1.
                if (IsCubeOfType(xCo - 4, yCo, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo - 4, yCo, xCo - 3, yCo, xCo - 2, yCo, xCo - 1, yCo, matchType);
                }
                else if (IsCubeOfType(xCo - 3, yCo, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo + 1, yCo, xCo - 3, yCo, xCo - 2, yCo, xCo - 1, yCo, matchType);
                }
                else if (IsCubeOfType(xCo - 2, yCo, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo + 1, yCo, xCo + 2, yCo, xCo - 2, yCo, xCo - 1, yCo, matchType);
                }
                else if (IsCubeOfType(xCo - 1, yCo, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo + 1, yCo, xCo + 2, yCo, xCo + 3, yCo, xCo - 1, yCo, matchType);
                }
                else
                {
                    InvokeFishPower5At(xCo, yCo, xCo + 4, yCo, xCo + 3, yCo, xCo + 2, yCo, xCo + 1, yCo, matchType);
                }
            }
            else
            {
                if (IsCubeOfType(xCo, yCo - 4, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo, yCo - 4, xCo, yCo - 3, xCo, yCo - 2, xCo, yCo - 1, matchType);
                }
                else if (IsCubeOfType(xCo, yCo - 3, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo, yCo + 1, xCo, yCo - 3, xCo, yCo - 2, xCo, yCo - 1, matchType);
                }
                else if (IsCubeOfType(xCo, yCo - 2, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo, yCo + 1, xCo, yCo + 2, xCo, yCo - 2, xCo, yCo - 1, matchType);
                }
                else if (IsCubeOfType(xCo, yCo - 1, matchType))
                {
                    InvokeFishPower5At(xCo, yCo, xCo, yCo + 1, xCo, yCo + 2, xCo, yCo + 3, xCo, yCo - 1, matchType);
                }
                else
                {
                    InvokeFishPower5At(xCo, yCo, xCo, yCo + 1, xCo, yCo + 2, xCo, yCo + 3, xCo, yCo + 4, matchType);
                }
            }

        }
        else if (horiAllCount >= 3 && vertAllCount >= 3)
        {
            pieceCountMatched = 1;
            InvokeFishPowerCrossAt(xCo, yCo, 0, 0, 0, 0, 0, 0, 0, 0);
        }
        else if (vertAllCount > 3)
        {
            pieceCountMatched = 3;

            // The first vertical four clears stage2PowerFlag; pieceCountMatched stays 3 either
            // way.
            if (stage2PowerFlag)
            {
                pieceCountMatched = 3;
                stage2PowerFlag = false;
            }

            // The cells picked are the cell itself plus three more cells of the run, chosen from
            // the negative side first in the same way as for five.
            if (IsCubeOfType(xCo, yCo - 3, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo, yCo - 1, xCo, yCo - 3, xCo, yCo - 2);
            }
            else if (IsCubeOfType(xCo, yCo - 2, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo, yCo - 1, xCo, yCo + 1, xCo, yCo - 2);
            }
            else if (IsCubeOfType(xCo, yCo - 1, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo, yCo - 1, xCo, yCo + 1, xCo, yCo + 2);
            }
            else
            {
                InvokeFishPower4At(xCo, yCo, xCo, yCo + 1, xCo, yCo + 2, xCo, yCo + 3);
            }
        }
        else if (horiAllCount > 3)
        {
            pieceCountMatched = 2;

            if (IsCubeOfType(xCo - 3, yCo, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo - 3, yCo, xCo - 2, yCo, xCo - 1, yCo);
            }
            else if (IsCubeOfType(xCo - 2, yCo, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo + 1, yCo, xCo - 2, yCo, xCo - 1, yCo);
            }
            else if (IsCubeOfType(xCo - 1, yCo, matchType))
            {
                InvokeFishPower4At(xCo, yCo, xCo + 1, yCo, xCo + 2, yCo, xCo - 1, yCo);
            }
            else
            {
                InvokeFishPower4At(xCo, yCo, xCo + 1, yCo, xCo + 2, yCo, xCo + 3, yCo);
            }
        }

        if (horiAllCount >= 3)
        {
            bool isTwo = false;
            extraGem = 0;
            // For match types 31 and 32 the current cube is kept in _lastEggScript, and that
            // script is passed to every DestroyCubeByMatch call that follows.
            if (matchType == 31 || matchType == 32)
            {
                _lastEggScript = script1;
            }

            // A match made by the player's switch resets magicFactor to 1, and each match that
            // follows without a switch adds 1. So a switch followed by two cascades gives 1, 2 and
            // then 3.
            if (_switching)
            {
                magicFactor = 1;

                MessageWindow.GetInstance().CloseTrainingBanner();
                GameTopBannerView.GetInstance().UpdateMoves();
            }
            else
            {
                magicFactor = magicFactor + 1;
            }

            // scoreFactor grows by the length of the run, for example by 4 for a horizontal four.
            scoreFactor = scoreFactor + horiAllCount;

            if (isTwo)
            {
                InvokeSkillMagic(xCo, yCo, _data[xCo, yCo]);
            }

            // Horizontal cells are destroyed from the far right end back to the cell, then the
            // cell itself, then leftwards. extraGem increases with each destroyed cell, so the
            // cells receive the indices 0, 1, 2 and so on in that order.
            j = xCo + horiRightCount;

            for (; j > xCo; j--)
            {
                if (IsCubeOfTypeExDestroying(j, yCo, matchType))
                {
                    if (isTwo)
                    {
                        if (_data[xCo, yCo] != 4)
                        {
                            InvokeSkillMagic(j, yCo, _data[xCo, yCo]);
                        }
                    }

                    // A trapped cell has its targets stored before it is destroyed.
                    if (IsTrappedCube(j, yCo))
                    {
                        StoreTrappedTargetsEx(j, yCo);
                    }

                    horiMax = horiMax + DestroyCubeByMatch(j, yCo, extraGem++, _lastEggScript, false, (pieceCountMatched == 1));
                }
                else
                {
                    j = 100;
                }
            }

            //A dilemma cause by direction case

            if (_cubeData[xCo, yCo] == null)
            {
                script1 = null;
            }
            else
            {
                script1 = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
            }

            if (IsTrappedCube(xCo, yCo))
            {
                StoreTrappedTargetsEx(xCo, yCo);
            }

            horiMax = horiMax + DestroyCubeByMatch(xCo, yCo, extraGem++, _lastEggScript, false, (pieceCountMatched == 1));

            j = xCo - 1;
            // The leftward loop runs down to index 0 and is not limited to the window.
            for (; j >= 0; j--)
            {
                if (IsCubeOfTypeExDestroying(j, yCo, matchType))
                {
                    if (isTwo)
                    {
                        if (_data[xCo, yCo] != 4)
                        {
                            InvokeSkillMagic(j, yCo, _data[xCo, yCo]);
                        }
                    }

                    if (IsTrappedCube(j, yCo))
                    {
                        StoreTrappedTargetsEx(j, yCo);
                    }

                    horiMax = horiMax + DestroyCubeByMatch(j, yCo, extraGem++, _lastEggScript, false, (pieceCountMatched == 1));
                }
                else
                {
                    j = (-1);
                }
            }

            ret = true;
        }

        if (vertAllCount >= 3)
        {
            bool isTwo = false;

            if (matchType == 31 || matchType == 32)
            {
                _lastEggScript = script1;
            }

            if (_switching)
            {
                magicFactor = 1;

                MessageWindow.GetInstance().CloseTrainingBanner();
                GameTopBannerView.GetInstance().UpdateMoves();
            }
            else
            {
                magicFactor = magicFactor + 1;
            }

            scoreFactor = scoreFactor + vertAllCount;

            if (IsTrappedCube(xCo, yCo))
            {
                StoreTrappedTargetsEx(xCo, yCo);
            }
            // Vertical cells are all destroyed with index 0, the centre first and then the cells
            // above and below it. In a cross, the centre cell goes through DestroyCubeByMatch in
            // both passes, and the last argument tells each call that the match is a cross.
            vertMax = vertMax + DestroyCubeByMatch(xCo, yCo, 0, _lastEggScript, true, (pieceCountMatched == 1));

            if (isTwo)
            {
                InvokeSkillMagic(xCo, yCo, _data[xCo, yCo]);
            }

            j = yCo - 1;
            for (; j >= 0; j--)
            {
                if (IsCubeOfTypeExDestroying(xCo, j, matchType))
                {
                    if (isTwo)
                    {
                        if (_data[xCo, yCo] != 4)
                        {
                            InvokeSkillMagic(xCo, j, _data[xCo, yCo]);
                        }
                    }

                    if (IsTrappedCube(xCo, j))
                    {
                        StoreTrappedTargetsEx(xCo, j);
                    }
                    vertMax = vertMax + DestroyCubeByMatch(xCo, j, 0, _lastEggScript, true, (pieceCountMatched == 1));
                }
                else
                {
                    j = (-1);
                }
            }

            j = yCo + 1;
            for (; j < colum; j++)
            {
                if (IsCubeOfTypeExDestroying(xCo, j, matchType))
                {
                    if (isTwo)
                    {
                        if (_data[xCo, yCo] != 4)
                        {
                            InvokeSkillMagic(xCo, j, _data[xCo, yCo]);
                        }
                    }

                    if (IsTrappedCube(xCo, j))
                    {
                        StoreTrappedTargetsEx(xCo, j);
                    }
                    vertMax = vertMax + DestroyCubeByMatch(xCo, j, 0, _lastEggScript, true, (pieceCountMatched == 1));
                }
                else
                {
                    j = 100;
                }
            }

            ret = true;
        }

        if (horiAllCount >= 3 || vertAllCount >= 3)
        {
            // Any run of three or more marks that a match happened, whether it came from a switch
            // or from a cascade.
            _userDragMatched = true;
        }

        return (ret);
    }


    public bool IsSuperPowerSplashing()
    {
        return (_superPowerFlag);
    }


    /// <summary>
    /// Cells outside the nine-row window or the column range make no effect.
    /// </summary>
    void SuperPowerPieceFlyFromToCube1(int x1, int y1, GameObject cube)
    {
        if (x1 < _currentWindowStartRow || x1 >= (_currentWindowStartRow + 9)) return;
        if (y1 < 0 || y1 >= colum) return;

        GameObject cube1;
        GameCube script2;

        script2 = cube.GetComponent(typeof(GameCube)) as GameCube;

        // The flying piece is parented to the game panel, so GetCubePosition places it over cell
        // (x1, y1) in board space.
        cube1 = Instantiate(props3PowerPrefab) as GameObject;
        cube1.transform.parent = _gamePanel.transform;
        cube1.name = "SuperPower";

        cube1.transform.localPosition = GetCubePosition(x1, y1);
        cube1.transform.localScale = new Vector3(1, 1, 1);

        Props3PowerScript propPower = cube1.GetComponent(typeof(Props3PowerScript)) as Props3PowerScript;
        // The piece receives the target cube's transform and script, and the power type comes from
        // _superBombTargetPowerType.
        propPower.targetTransform = script2.transform;


        propPower.PowerFlag = _superBombTargetPowerType;
        propPower.cubeScript = script2;
    }
}
