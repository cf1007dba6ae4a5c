/*
 * Drives connect-by-dragging play on the board grid and a two-cube swap, plus helpers for
 * destroying single cells, querying cell types, the Escape key and the color-sequence fruit
 * counter. The drag path is kept in two places that must stay in step: lineStack holds cell
 * coordinates as pairs, with x pushed before y so y pops first, and each cube on the path has
 * Selected set, while _lastDragX/_lastDragY name the head. GetCubeByScreenPos finds which of the
 * head's eight neighbours a point lands on, and CheckLineReverse undoes the last step when the
 * drag comes back onto the previous cell. Apart from a stage-3 training rule, NotifyDragStopped
 * commits the path as a move when more than two cubes are selected and clears it otherwise. Switch
 * remembers its two cells in the _switchingCube fields so ReSwitch can move the same cubes back,
 * and grid x runs 0 to row-1, y 0 to colum-1.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Read-only view of stage2PowerFlag.
    /// </summary>
    public bool Stage2PowerFlag
    {
        get
        {
            return stage2PowerFlag;
        }
    }


    /// <summary>
    /// Counts cube powers currently in flight; each start should be matched by one
    /// NotifyCubePowerFlyStopped so the count can return to zero.
    /// </summary>
    public void NotifyCubePowerFlyStarted()
    {
        flyingCubePowerCount++;
    }


    public void NotifyCubePowerFlyStopped()
    {
        flyingCubePowerCount--;
        // Uses <= 0 rather than == 0, so an unmatched extra stop still triggers the stage-3
        // training check once the last flying power lands.
        if (flyingCubePowerCount <= 0 && UserManager.GetInstance().Stage == 3)
        {
            MessageWindow.GetInstance().CheckNextTrainingStepForStage3();
        }

        // Cleared on every stop, even while other powers are still flying, so the stage-3
        // short-drag rule in NotifyDragStopped stops applying as soon as the first one lands.
        stage3PowerFlag = false;
    }


    /// <summary>
    /// Notifies the drag stopped.
    /// </summary>
    private void NotifyDragStopped()
    {
        // The counter label is hidden first, so it disappears even when the method returns early
        // below.
        HideFruitNumDragged();

        // With a win or loss pending, the drag is left as it is: selections, lineStack and
        // _dragging are not touched.
        if (_pendingGameVictory || _pendingGameLose)
        {
            return;
        }

        // Counts the path by the Selected flags of all cubes rather than by the size of lineStack.
        int dragedCount = 0;
        foreach (GameObject obj in allCubes)
        {
            GameCube gameCube = obj.GetComponent(typeof(GameCube)) as GameCube;
            if (gameCube.Selected)
            {
                dragedCount++;
            }
        }

        ResetBackgroundBlockFlags();


        // Stage-3 training: while stage3PowerFlag is set, a path of fewer than seven cubes is
        // rejected, every cell recorded in lineStack is deselected, and the method returns without
        // spending a move, clearing _dragging or touching credits. Example: a 5-cube drag
        // unselects all five; a 7-cube drag falls through to the normal commit.
        if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag && dragedCount < 7)
        {
            Debug.Log("NotifyDragStopped   deselect  cubes");
            // Pops whole pairs, y first because it was pushed last; the Count > 1 test stops
            // before a lone leftover value, and cells that have emptied are skipped.
            while (lineStack.Count > 1)
            {
                int xCo;
                int yCo;

                yCo = (int)lineStack.Pop();
                xCo = (int)lineStack.Pop();
                if (_cubeData[xCo, yCo] != null)
                {
                    GameCube gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

                    gameCube.SetSelectedType(0);
                    gameCube.Selected = false;
                }
            }

            return;
        }

        // Runs before the commit/cancel split, so it happens for short and long drags alike.
        StoreTrappedTargets();

        // Three or more selected cubes make a move; two or fewer just cancel the path.
        if (dragedCount > 2)
        {
            _checkFruitsMovingFlag = true;
            Debug.Log(" ****** NotifyDragStopped  _checkFruitsMovingFlag=" + _checkFruitsMovingFlag);
            // Advances the color-sequence target only if the selected fruits now meet it.
            UpdateFruitNumDragged(dragedCount);

            // Zeroes the destroy-progress counters before this move.
            destroyingCubesFrameIndex = 0;
            destroyingCubesLastIndex = 0;
            destroyingCubeNum = 0;

            // Each committed drag costs exactly one move, and the banner is refreshed right after
            // so it shows the new count.
            StageManager.GetInstance().StageMoves = StageManager.GetInstance().StageMoves - 1;
            GameTopBannerView.GetInstance().UpdateMoves();
            NotifyCubePowerInvoked();

            UpdateCubeCredits();

            // The power shadow is applied at the drag head, the last cell of the path.
            PowerShadowAt(_lastDragX, _lastDragY);

            // Every trapped cube refills on each committed move, selected or not, and every cube
            // outside the background shadow gets PendingOutput set to 1.
            foreach (GameObject obj in allCubes)
            {
                GameCube gameCube = obj.GetComponent(typeof(GameCube)) as GameCube;
                if (gameCube.Trapped)
                {
                    gameCube.TrappedRefill();
                }

                if (!IsBackgroundShadow(gameCube.GetCOX(), gameCube.GetCOY()))
                {
                    gameCube.PendingOutput = 1;
                }

            }


            MessageWindow.GetInstance().CloseTrainingBanner();

            // Marks that the player made a real move this round; cancelled drags never set this.
            _userPlayedThisRound = true;
        }
        else
        {
            // Short path: unselects every selected cube and empties lineStack so the next drag
            // starts from nothing.
            foreach (GameObject obj in allCubes)
            {
                GameCube gameCube = obj.GetComponent(typeof(GameCube)) as GameCube;

                if (gameCube.Selected)
                {
                    gameCube.SetSelectedType(0);
                    gameCube.Selected = false;
                }
            }

            lineStack.Clear();
        }

        // Reached by both the commit and cancel paths, but not by the early returns above.
        _dragging = false;
        SetAllCubePowerUnShadow();

        // On a cancel SetCubeCredits is called instead of UpdateCubeCredits, and only after the
        // cubes are unshadowed.
        if (dragedCount <= 2)
        {
            SetCubeCredits();
        }
    }



    /// <summary>
    /// Shows the active drag line.
    /// </summary>
    /// <param name="pos">Position.</param>
    private void ShowActiveDragLine(Vector3 pos)
    {

    }


    /// <summary>
    /// Fallback hit test by drag angle: once cubeLineDis reaches 60, a direction code passes if
    /// lastAngle (degrees, 0 to 360) falls in that code's 45-degree sector, centred at 45 for 7, 90
    /// for 1, 135 for 5, 180 for 3, 225 for 6, 270 for 2, 315 for 8 and 0/360 for 4. Example:
    /// lastAngle 100 with direction 1 returns true, while 120 matches only 5. Bounds are strict, so
    /// an angle exactly on a sector edge such as 67.5 matches no code.
    /// </summary>
    private bool IsInterect(Rect rect, int direction)
    {
        // Short drags never pass the angle test; only the box test in IsHitCube can succeed then.
        if (cubeLineDis < 60)
        {
            return false;
        }

        switch (direction)
        {
            case 1:
                if (lastAngle > 67.5f && lastAngle < 112.5f)
                {
                    return true;
                }
                break;
            case 2:
                if (lastAngle > 247.5f && lastAngle < 292.5f)
                {
                    return true;
                }
                break;
            case 3:
                if (lastAngle > 157.5f && lastAngle < 202.5f)
                {
                    return true;
                }
                break;
            case 4:
                // Direction 4 wraps around zero, so it checks both ends of the range, including
                // exactly 0 and exactly 360.
                if (lastAngle >= 0 && lastAngle < 22.5f)
                {
                    return true;
                }
                if (lastAngle > 337.5f && lastAngle <= 360)
                {
                    return true;
                }
                break;
            case 5:
                if (lastAngle > 112.5f && lastAngle < 157.5f)
                {
                    return true;
                }
                break;
            case 6:
                if (lastAngle > 202.5f && lastAngle < 247.5f)
                {
                    return true;
                }
                break;
            case 7:
                if (lastAngle > 22.5f && lastAngle < 67.5f)
                {
                    return true;
                }
                break;
            case 8:
                if (lastAngle > 292.5f && lastAngle < 337.5f)
                {
                    return true;
                }
                break;

            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Enables the power button.
    /// </summary>
    /// <param name="bomb">If set to <c>true</c> bomb.</param>
    /// <param name="enable">If set to <c>true</c> enable.</param>
    public void EnableButton(int bomb, bool enable)
    {
        UISlicedSprite _bg;
        UISprite _fg;

        // Only 1 selects the bomb button; any other value, not just 2, acts on the brush button.
        if (bomb == 1)
        { //bomb		
            _bg = bombButton.transform.FindChild("Background").GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
            _fg = bombButton.transform.FindChild("Foreground").GetComponent(typeof(UISprite)) as UISprite;
            // A disabled button is both deactivated and tinted grey; enabling restores full white
            // on both the Background and Foreground children.
            bombButton.gameObject.active = enable;
            if (enable)
            {
                _bg.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                _fg.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                // 0.4 grey with full alpha is the disabled tint.
                _bg.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                _fg.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
            }
        }
        else
        { //brush		
            _bg = brushButton.transform.FindChild("Background").GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
            _fg = brushButton.transform.FindChild("Foreground").GetComponent(typeof(UISprite)) as UISprite;
            brushButton.gameObject.active = enable;
            if (enable)
            {
                _bg.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                _fg.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                _bg.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                _fg.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
            }
        }
    }





    private void PlayFruitSelectSound()
    {
    }



    /// <summary>
    /// Checks the line reverse.
    /// </summary>
    /// <returns><c>true</c>, if line reverse was checked, <c>false</c> otherwise.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private bool CheckLineReverse(int xCo, int yCo)
    {
        // Needs at least two cells (four values) on the stack; with one cell there is nothing to
        // step back to.
        if (lineStack.Count < 4)
        {
            return false;
        }

        // Pops the head cell and the cell before it; every failing path below pushes all four back
        // in the original order, leaving the stack unchanged.
        int yCoTop = (int)lineStack.Pop();
        int xCoTop = (int)lineStack.Pop();
        int yCoLast = (int)lineStack.Pop();
        int xCoLast = (int)lineStack.Pop();

        // The target must be on the board, hold a cube and already be on the path (Selected) to be
        // a reversal candidate.
        if (xCo < 0 || xCo >= row)
        {
            lineStack.Push(xCoLast);
            lineStack.Push(yCoLast);
            lineStack.Push(xCoTop);
            lineStack.Push(yCoTop);
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            lineStack.Push(xCoLast);
            lineStack.Push(yCoLast);
            lineStack.Push(xCoTop);
            lineStack.Push(yCoTop);
            return false;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            lineStack.Push(xCoLast);
            lineStack.Push(yCoLast);
            lineStack.Push(xCoTop);
            lineStack.Push(yCoTop);
            return false;
        }

        GameCube gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        if (!gameCube.Selected)
        {
            lineStack.Push(xCoLast);
            lineStack.Push(yCoLast);
            lineStack.Push(xCoTop);
            lineStack.Push(yCoTop);
            return false;
        }

        //Step back: drop the top cube of the stack
        if (xCo == xCoLast && yCo == yCoLast)
        {
            // Only a drag onto the previous cell counts as a reversal: the previous cell is pushed
            // back so the head pair is dropped and it becomes the new head. Example: stack
            // (2,3),(2,4) with target (2,3) leaves only (2,3), and _lastDragX/_lastDragY become 2
            // and 3.
            _lastDragX = xCoLast;
            _lastDragY = yCoLast;
            lineStack.Push(_lastDragX);
            lineStack.Push(_lastDragY);

            // At this point gameCube is still the cube at the target, the new head; the next
            // lookup switches it to the dropped head cube, which loses its Selected flag.
            gameCube.SetSelectedType(0);

            gameCube = _cubeData[xCoTop, yCoTop].GetComponent(typeof(GameCube)) as GameCube;
            gameCube.Selected = false;

            // Keeps the power and selection counters in step with the shortened path.
            if (gameCube.IsPowerCube())
            {
                shadowPowerSelectedNum--;
            }

            _selectedJewels--;

            // Passes -1, -1, a cell outside the board.
            ShowShadowAt(-1, -1);
            PlayFruitSelectSound();
            // Reports the deselection with the new head coordinates, not those of the dropped
            // cube.
            NotifyCubeDeselected(_lastDragX, _lastDragY);
            return true;
        }

        // The target is selected but is not the previous cell, for example an older cell on the
        // path: no reversal, and the stack is restored.
        lineStack.Push(xCoLast);
        lineStack.Push(yCoLast);
        lineStack.Push(xCoTop);
        lineStack.Push(yCoTop);
        return false;
    }




    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Reinits the power amt type.
    /// </summary>
    private void ReinitPowerAmtType()
    {
        // Zeroes all five per-type counters read by GetPowerAmtType.
        powerAmtType1 = 0;
        powerAmtType2 = 0;
        powerAmtType3 = 0;
        powerAmtType4 = 0;
        powerAmtType5 = 0;
    }


    /// <summary>
    /// Gets the type of the power amt.
    /// </summary>
    /// <returns>The power amt type.</returns>
    /// <param name="pType">P type.</param>
    private int GetPowerAmtType(int pType)
    {
        // Codes 1 to 5 map to the five counters; any other code reads as 0.
        switch (pType)
        {
            case 1:
                return powerAmtType1;
            case 2:
                return powerAmtType2;
            case 3:
                return powerAmtType3;
            case 4:
                return powerAmtType4;
            case 5:
                return powerAmtType5;
            default:
                return 0;
        }
    }



    /// <summary>
    /// Gets the fruit number dragged selected.
    /// </summary>
    /// <returns>The fruit number dragged selected.</returns>
    private int GetFruitNumDraggedSelected()
    {
        // Total of OutputNum over fruits of _selectedJewelType in rows _currentWindowStartRow to
        // row-1: selected cubes on the path plus unselected ones on cells whose shadow block is
        // more than 0.7 opaque. The !Selected test in the second pass keeps a cube from being
        // counted twice. Example: path cubes worth 2 and 3 plus one shadowed unselected cube worth
        // 4 give 9.
        int total = 0;
        GameCube gameCube;

        foreach (GameObject obj in allCubes)
        {
            gameCube = obj.GetComponent(typeof(GameCube)) as GameCube;

            // The first pass filters by the cube's own coordinate, the second by grid indices.
            if (gameCube.GetCOX() < _currentWindowStartRow || gameCube.GetCOX() >= row)
            {
                continue;
            }

            if (gameCube.Selected && gameCube.GetCubeType() == _selectedJewelType)
            {
                total += gameCube.OutputNum;
            }
        }

        for (int i = _currentWindowStartRow; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                // Cells without a shadow block, or with alpha at or below 0.7, add nothing.
                if (_backgroundShadowBlock[i, j] != null && _backgroundShadowBlock[i, j].alpha > 0.7f)
                {
                    if (_cubeData[i, j] != null)
                    {
                        gameCube = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;

                        if (!gameCube.Selected && gameCube.GetCubeType() == _selectedJewelType)
                        {
                            total += gameCube.OutputNum;
                        }
                    }
                }
            }
        }

        return total;
    }


    /// <summary>
    /// Updates the fruit number dragged.
    /// </summary>
    private void UpdateFruitNumDragged(int count)
    {
        // Only color-sequence stages track a fruit target.
        if (StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_COLOR_SQE)
        {
            return;
        }

        // Advances ColorSeqCount by one when the selected total reaches or passes the current
        // target. Example: target 12 and total 15 advance once, total 10 leaves it as is; even a
        // total covering several targets advances only one step per call.
        if (StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount) > GetFruitNumDraggedSelected())
        {
            return;
        }

        StageManager.GetInstance().ColorSeqCount = StageManager.GetInstance().ColorSeqCount + 1;
    }


    /// <summary>
    /// Shows the fruit number dragged.
    /// </summary>
    /// <param name="x11">The x coordinate.</param>
    /// <param name="y11">The y coordinate.</param>
    private void ShowFruitNumDragged(float x11, float y11)
    {
        if (StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_COLOR_SQE)
        {
            return;
        }

        // The label is anchored to the drag head cell.
        Vector3 pos = GetCubePosition(_lastDragX, _lastDragY);

        int curFitNum = GetFruitNumDraggedSelected();
        // With no matching fruit counted, the label is hidden rather than showing 0.
        if (curFitNum <= 0)
        {
            HideFruitNumDragged();
            return;
        }

        _fruitsNumDraggedLabel.alpha = 1;
        _fruitNumDraggedBgSprite.alpha = 1;

        // Reads as total/target, for example 8/12 with 8 counted toward a target of 12.
        _fruitsNumDraggedLabel.text = curFitNum.ToString() + "/" + StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount);

        // At the last x (row - 1) the label moves half a tile toward negative y; everywhere else
        // it moves half a tile toward positive y. Label and backdrop both take the label's z.
        if (_lastDragX == row - 1)
        {
            _fruitsNumDraggedLabel.transform.localPosition = new Vector3(pos.x, pos.y - tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
            _fruitNumDraggedBgSprite.transform.localPosition = new Vector3(pos.x, pos.y - tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
        }
        else
        {
            _fruitsNumDraggedLabel.transform.localPosition = new Vector3(pos.x, pos.y + tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
            _fruitNumDraggedBgSprite.transform.localPosition = new Vector3(pos.x, pos.y + tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
        }
    }


    /// <summary>
    /// Hides the fruit number dragged.
    /// </summary>
    private void HideFruitNumDragged()
    {
        // Hides by alpha only; the objects stay active, and ShowFruitNumDragged sets alpha back to
        // 1.
        _fruitsNumDraggedLabel.alpha = 0;
        _fruitNumDraggedBgSprite.alpha = 0;
    }


    /// <summary>
    /// Handles the Escape key.
    /// </summary>
    private void OnGUI()
    {
        // Escape acts on release, and only after a press was seen; clearing escPressed before
        // acting means further OnGUI calls in the same frame, which Unity makes for several
        // events, do not repeat the action.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            escPressed = true;
        }

        if (Input.GetKeyUp(KeyCode.Escape) && escPressed)
        {
            escPressed = false;
            // An open message window takes priority: Escape closes it whatever view is showing.
            if (MessageWindow.GetInstance().IsMessageWindowOn())
            {
                // The click sound plays only when sound effects are enabled; the same check is
                // repeated in each branch.
                if (SettingManager.GetInstance().IsSEEnable())
                {
                    MusicManager.GetInstance().PlayButtonClickSound();
                }
                MessageWindow.GetInstance().Hide();
            }
            else
            {
                // Views not listed here do nothing on Escape.
                switch (UIManager.GetInstance().CurrentView())
                {
                    case UIManager.VIEW_ID_GAMEBOARD:
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        // On the game board, Escape opens the pause window.
                        MessageWindow.GetInstance().ShowPauseWindow();
                        break;
                    case UIManager.VIEW_ID_ABOUT:
                    case UIManager.VIEW_ID_BOOST:
                    // These views, including the numeric ids 5, 7 and 8, return to the main view.
                    case 5:
                    case 7:
                    case 8:
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        UIManager.GetInstance().ShowView(View.MAIN);
                        break;
                    case View.MAIN:
                    case UIManager.UIView.VIEW_STAGE:
                        if (SettingManager.GetInstance().IsSEEnable())
                        {
                            MusicManager.GetInstance().PlayButtonClickSound();
                        }
                        // On the main or stage view, Escape first closes the stage view and the
                        // leaderboard panel if shown; only when the stage view is already closed
                        // does it ask to quit.
                        if (MainView.GetInstance().IsStageViewShow())
                        {
                            MainView.GetInstance().HideStageView();
                            FacebookLeaderboardPannel.GetInstance().HideWindow();
                        }
                        else
                        {
                            MessageWindow.GetInstance().ShowMessage("Quit game?", "Are your sure to quit game?", MessageWindow.MESSAGE_WINDOW_QUIT_GAME);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Determines whether this instance is valid connect the specified xCo yCo lx ly.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid connect the specified xCo yCo lx ly; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="lx">Lx.</param>
    /// <param name="ly">Ly.</param>
    private int IsValidConnect(int xCo, int yCo, int lx, int ly)
    {
        // Returns -1 unless the target is on the board, holds the same _data value as (lx, ly),
        // has a cube and is not yet selected. (lx, ly) is indexed without checks, so it must be on
        // the board.
        if (xCo < 0 || xCo >= row)
        {
            return -1;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return -1;
        }

        if (_data[xCo, yCo] != _data[lx, ly])
        {
            return -1;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return -1;
        }

        GameCube gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        if (gameCube.Selected)
        {
            return -1;
        }

        // Direction codes here: 1 is y-1, 2 is y+1, 3 is x+1, 4 is x-1, then diagonals 5 (x+1,
        // y-1), 6 (x-1, y-1), 7 (x+1, y+1) and 8 (x-1, y+1). This numbering is separate from the
        // codes GetCubeByScreenPos passes to IsHitCube, and for straight steps the two differ.
        if (xCo == lx && yCo == ly - 1)
        {
            return 1;
        }

        if (xCo == lx && yCo == ly + 1)
        {
            return 2;
        }

        if (yCo == ly && xCo == lx + 1)
        {
            return 3;
        }

        if (yCo == ly && xCo == lx - 1)
        {
            return 4;
        }

        if (xCo == lx + 1 && yCo == ly - 1)
        {
            return 5;
        }

        if (xCo == lx - 1 && yCo == ly - 1)
        {
            return 6;
        }

        if (xCo == lx + 1 && yCo == ly + 1)
        {
            return 7;
        }

        if (xCo == lx - 1 && yCo == ly + 1)
        {
            return 8;
        }

        // The same cell, or a cell two or more steps away, is not a connection.
        return -1;
    }

    /// <summary>
    /// Decides whether the point (xp, yp), compared against world positions, hits the cube at (xT,
    /// yT): first by a box, then by the angle fallback for the given direction code. Off-board and
    /// empty cells never hit.
    /// </summary>
    private bool IsHitCube(float xp, float yp, int xT, int yT, int direction)
    {
        if (xT < 0 || xT >= row)
        {
            return false;
        }

        if (yT < 0 || yT >= colum)
        {
            return false;
        }

        if (_cubeData[xT, yT] == null)
        {
            return false;
        }

        GameObject obj = _cubeData[xT, yT];

        // Half a tile scaled by this object's local scale; the box keeps four fifths of it on each
        // side, so it covers 80% of a tile and leaves a gap between neighbouring boxes. Example:
        // tileWidth 80 at scale 0.01 gives midX 0.4 and a half-width of 0.32.
        float midX = this.tileWidth * this.transform.localScale.x / 2;
        float midY = this.tileHeight * this.transform.localScale.y / 2;

        float minX = obj.transform.position.x - midX * 4 / 5;
        float maxX = obj.transform.position.x + midX * 4 / 5;

        float minY = obj.transform.position.y - midY * 4 / 5;
        float maxY = obj.transform.position.y + midY * 4 / 5;

        if (xp >= minX && xp <= maxX && yp >= minY && yp <= maxY)
        {
            return true;
        }

        // Outside the box, the drag can still reach this neighbour through IsInterect, which looks
        // only at the direction code and the stored angle and distance.
        if (IsInterect(new Rect(minX, minY, maxX, maxY), direction))
        {
            return true;
        }

        return false;
    }



    /// <summary>
    /// Looks for the head's neighbour under the point in a fixed order: the x-1 row (y-1, y, y+1),
    /// then y-1 and y+1 at the same x, then the x+1 row. The first hit wins, so an earlier
    /// neighbour passing the angle fallback beats a later one whose box holds the point.
    /// </summary>
    private bool GetCubeByScreenPos(float xp, float yp, out int xCo, out int yCo)
    {
        // Out parameters must be set on every path; these zeros are replaced before any return,
        // and a miss yields -1, -1.
        xCo = 0;
        yCo = 0;

        // Each direction code passed here selects the angle sector for that neighbour: x-1 lies
        // near 270 degrees, x+1 near 90, y-1 near 180 and y+1 near 0.
        if (IsHitCube(xp, yp, _lastDragX - 1, _lastDragY - 1, 6))
        {
            xCo = _lastDragX - 1;
            yCo = _lastDragY - 1;
            return true;
        }

        if (IsHitCube(xp, yp, _lastDragX - 1, _lastDragY, 2))
        {
            xCo = _lastDragX - 1;
            yCo = _lastDragY;
            return true;
        }

        if (IsHitCube(xp, yp, _lastDragX - 1, _lastDragY + 1, 8))
        {
            xCo = _lastDragX - 1;
            yCo = _lastDragY + 1;
            return true;
        }

        if (IsHitCube(xp, yp, _lastDragX, _lastDragY - 1, 3))
        {
            xCo = _lastDragX;
            yCo = _lastDragY - 1;
            return true;
        }

        if (IsHitCube(xp, yp, _lastDragX, _lastDragY + 1, 4))
        {
            xCo = _lastDragX;
            yCo = _lastDragY + 1;
            return true;
        }


        if (IsHitCube(xp, yp, _lastDragX + 1, _lastDragY - 1, 5))
        {
            xCo = _lastDragX + 1;
            yCo = _lastDragY - 1;
            return true;
        }


        if (IsHitCube(xp, yp, _lastDragX + 1, _lastDragY, 1))
        {
            xCo = _lastDragX + 1;
            yCo = _lastDragY;
            return true;
        }

        if (IsHitCube(xp, yp, _lastDragX + 1, _lastDragY + 1, 7))
        {
            xCo = _lastDragX + 1;
            yCo = _lastDragY + 1;
            return true;
        }


        xCo = -1;
        yCo = -1;
        return false;
    }


    /// <summary>
    /// Notifies the click cube.
    /// </summary>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    public bool NotifyClickCube(int xCo, int yCo, GameObject cube)
    {
        // No press is recorded while a swap is running or while the cell is being destroyed.
        if (_switching)
        {
            return false;
        }

        if (ISDestroying(xCo, yCo))
        {
            return false;
        }

        // Stores the pressed cell for Switch; the method returns false on every path.
        _pressedCubeX = xCo;
        _pressedCubeY = yCo;

        return false;
    }


    /// <summary>
    /// Res the switch.
    /// </summary>
    private void ReSwitch()
    {
        // Reverses the last Switch using the stored cells. The flags are set before the null
        // checks, so an empty cell leaves _switching true with nothing moving.
        _switching = true;
        _switchingPass = true;
        _switchingCount = 0;

        if (_cubeData[_switchingCube1X, _switchingCube1Y] == null)
        {
            return;
        }

        if (_cubeData[_switchingCube2X, _switchingCube2Y] == null)
        {
            return;
        }

        GameCube gameCube;

        gameCube = _cubeData[_switchingCube1X, _switchingCube1Y].GetComponent(typeof(GameCube)) as GameCube;
        // Each cube gets the other's coordinates and starts its move; _cubeData itself is not
        // changed here.
        gameCube.SetGameCoordinate(_switchingCube2X, _switchingCube2Y);
        gameCube.StartMoveSwitch();

        // Both cells get -2 in _data while the cubes travel.
        _data[_switchingCube1X, _switchingCube1Y] = -2;

        gameCube = _cubeData[_switchingCube2X, _switchingCube2Y].GetComponent(typeof(GameCube)) as GameCube;
        gameCube.SetGameCoordinate(_switchingCube1X, _switchingCube1Y);
        gameCube.StartMoveSwitch();

        _data[_switchingCube2X, _switchingCube2Y] = -2;

        // A swap back counts as a wrong move for the combo counter.
        ComboManager.GetInstance().Wrong();

        MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_SWAP, 100, 2);

    }

    /// <summary>
    /// Switch the cube at (xCo, yCo) and  _pressedCubeX, _pressedCubeY 
    /// </summary>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private void Switch(int xCo, int yCo)
    {
        // Both cells must hold cubes; their indices are used without bounds checks, and adjacency
        // is not checked here.
        if (_cubeData[_pressedCubeX, _pressedCubeY] == null || _cubeData[xCo, yCo] == null)
        {
            Debug.Log("Switch   one null");
            return;
        }

        // Starts a player swap: matchCombo is reset, _switchingPass false tells it apart from
        // ReSwitch, which sets it true, and cube 1 is the pressed cell so ReSwitch can move both
        // back.
        matchCombo = 0;
        _switching = true;
        _switchingPass = false;
        _switchingCube1X = _pressedCubeX;
        _switchingCube1Y = _pressedCubeY;
        _switchingCube2X = xCo;
        _switchingCube2Y = yCo;
        _switchingCount = 0;

        GameCube gameCube;

        gameCube = _cubeData[_pressedCubeX, _pressedCubeY].GetComponent(typeof(GameCube)) as GameCube;
        gameCube.SetGameCoordinate(xCo, yCo);
        gameCube.StartMoveSwitch();

        _data[_pressedCubeX, _pressedCubeY] = -2;

        gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        gameCube.SetGameCoordinate(_pressedCubeX, _pressedCubeY);
        gameCube.StartMoveSwitch();

        _data[xCo, yCo] = -2;

        MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_SWAP, 100, 2);
    }


    /// <summary>
    /// Destroies the cube ex.
    /// </summary>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="lastEggScript">Last egg script.</param>
    /// <param name="delayFrames">Delay frames.</param>
    private void DestroyCubeEx(int xCo, int yCo, GameCube lastEggScript, int delayFrames = 0)
    {
        // Acts only on cells inside the board and inside the nine-row window starting at
        // _currentWindowStartRow; for example, a start of 4 allows rows 4 to 12.
        if (xCo < 0 || xCo >= row)
        {
            return;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return;
        }

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
        {
            return;
        }


        // An empty cell whose background block is blank turns gold instead.
        if (_cubeData[xCo, yCo] == null)
        {
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
        }
        else
        {
            GameCube gameCube;
            gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            // Power cubes keep their own score; other cubes score 100 + 10 * scoreFactor, for
            // example 130 at scoreFactor 3.
            if (gameCube.IsPowerCube())
            {
            }
            else
            {
                gameCube.FruitScore = 100 + 10 * scoreFactor;
            }

            // Unlike DestroyCube, this records lastEggScript on the cube before destroying it
            // after delayFrames.
            gameCube.LastEggScript = lastEggScript;
            gameCube.DestroyMe(delayFrames);
        }
    }


    /// <summary>
    /// Destroies the cube by match .
    /// </summary>
    /// <returns>The cube by match .</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="delayFrames">Delay frames.</param>
    /// <param name="lastScript">Last script.</param>
    private int DestroyCubeByMatch(int xCo, int yCo, int delayFrames, GameCube lastScript, bool rowMatch, bool crossed = false)
    {
        GameCube gameCube;
        int destroyNum = 0;

        // Same board and nine-row window guards as DestroyCubeEx, returning 0.
        if (xCo < 0 || xCo >= row)
        {
            return 0;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return 0;
        }

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
        {
            return 0;
        }

        int leftX, topY;

        int rowCount = 1;
        //To Left
        leftX = xCo;
        for (int lx = xCo - 1; lx >= _currentWindowStartRow; lx--)
        {
            if (IsCubeOfType(lx, yCo, _data[xCo, yCo]))
            {
                rowCount++;
                leftX = lx;
            }
            else
            {
                lx = -1;
            }
        }

        //To Right
        for (int lx = xCo + 1; lx < _currentWindowStartRow + 9; lx++)
        {
            if (IsCubeOfType(lx, yCo, _data[xCo, yCo]))
            {
                rowCount++;
            }
            else
            {
                lx = 100;
            }
        }

        int rowMatchCount = rowCount;

        rowCount = 1;
        //To Top
        topY = yCo;
        for (int cy = yCo - 1; cy >= 0; cy--)
        {
            if (IsCubeOfType(xCo, cy, _data[xCo, yCo]))
            {
                rowCount++;
                topY = cy;
            }
            else
            {
                cy = -1;
            }
        }

        //To Bottom
        for (int cy = yCo + 1; cy < colum; cy++)
        {
            if (IsCubeOfType(xCo, cy, _data[xCo, yCo]))
            {
                rowCount++;
            }
            else
            {
                cy = 100;
            }
        }



        int columMatchCount = rowCount;

        // Empty cells turn gold when their background block is blank, as in DestroyCube.
        if (_cubeData[xCo, yCo] == null)
        {
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
        }
        else
        {
            gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            if (gameCube.IsPowerCube())
            {
            }
            else
            {
                gameCube.FruitScore = 100 + 10 * scoreFactor;
            }

            gameCube.LastEggScript = lastScript;
            // A cube hit by a row match and later by a column match, or the reverse, sets off a
            // fish cross power at its cell. Example: a row match sets MatchRowFlag; a later column
            // match sees MatchRowFlag with MatchColumFlag still clear, fires the cross, then sets
            // MatchColumFlag; a third hit sees both flags set and fires nothing.
            if ((rowMatch && gameCube.MatchColumFlag) || (!rowMatch && gameCube.MatchRowFlag))
            {
                if (!crossed)
                {
                    if (!gameCube.MatchRowFlag || !gameCube.MatchColumFlag)
                    {
                        InvokeFishPowerCrossAt(gameCube.GetCOX(), gameCube.GetCOY(), 0, 0, 0, 0, 0, 0, 0, 0);
                    }
                }
            }

            // With crossed set, the flags are left alone, so hits coming from a cross neither fire
            // another cross nor mark the cube.
            if (!crossed)
            {
                if (rowMatch)
                {
                    gameCube.MatchRowFlag = true;
                }
                else
                {
                    gameCube.MatchColumFlag = true;
                }
            }
            // Destroyed through DestoryMeNormal, not DestroyMe as in the other two single-cell
            // helpers.
            gameCube.DestoryMeNormal(delayFrames);
        }

        return destroyNum;
    }


    /// <summary>
    /// Destroies the cube.
    /// </summary>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="delayFrames">Delay frames.</param>
    private void DestroyCube(int xCo, int yCo, int delayFrames = 0)
    {
        // Same guards, gold fill and scoring as DestroyCubeEx, but LastEggScript is left as it is.
        if (xCo < 0 || xCo >= row)
        {
            return;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return;
        }

        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
        {
            return;
        }


        if (_cubeData[xCo, yCo] == null)
        {
            if (StageManager.GetInstance().BackgroundBlockBlank(xCo, yCo))
            {
                StageManager.GetInstance().SetBackgroundGold(xCo, yCo);
            }
        }
        else
        {
            GameCube gameCube;
            gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

            if (gameCube.IsPowerCube())
            {
            }
            else
            {
                gameCube.FruitScore = 100 + 10 * scoreFactor;
            }

            gameCube.DestroyMe(delayFrames);
        }
    }

    /// <summary>
    /// Determines whether this instance is cube of type ex destroying the specified xCo yCo type.
    /// </summary>
    /// <returns><c>true</c> if this instance is cube of type ex destroying the specified xCo yCo type; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="type">Type.</param>
    private bool IsCubeOfTypeExDestroying(int xCo, int yCo, int type)
    {
        // Checks occupancy through cubesScriptReflection and cubesTypeReflection, but compares the
        // type through _data. Moving cubes, super bomb powers and reflection types at or below 0
        // never match; unlike IsCubeOfType, an egg cube that is destroying can still match.
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo] == null)
        {
            return false;
        }

        if (cubesTypeReflection[xCo, yCo] <= 0)
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo].IsMoving())
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo].IsPowerSuperBomb())
        {
            return false;
        }

        return (_data[xCo, yCo] == type);
    }

    /// <summary>
    /// Determines whether this instance is cube of type the specified xCo yCo type.
    /// </summary>
    /// <returns><c>true</c> if this instance is cube of type the specified xCo yCo type; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    /// <param name="type">Type.</param>
    private bool IsCubeOfType(int xCo, int yCo, int type)
    {
        // Same tests as IsCubeOfTypeExDestroying, plus one more check on destroying eggs.
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo] == null)
        {
            return false;
        }

        if (cubesTypeReflection[xCo, yCo] <= 0)
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo].IsMoving())
        {
            return false;
        }

        if (cubesScriptReflection[xCo, yCo].IsPowerSuperBomb())
        {
            return false;
        }

        // Only eggs are excluded while destroying; other destroying cubes still match by their
        // _data value.
        if (cubesScriptReflection[xCo, yCo].IsEggCube() && cubesScriptReflection[xCo, yCo].IsDestroying())
        {
            return false;
        }

        return (_data[xCo, yCo] == type);
    }


    /// <summary>
    /// Determines whether this instance is trapped cube the specified xCo yCo.
    /// </summary>
    /// <returns><c>true</c> if this instance is trapped cube the specified xCo yCo; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private bool IsTrappedCube(int xCo, int yCo)
    {
        // Off-board and empty cells count as not trapped.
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

        GameCube gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        if (gameCube.Trapped)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Destroies the game background.
    /// </summary>
    private void DestroyGameBackground()
    {
        // Only _background1Panel is null-checked; _backgroundTilePanel is used whenever it is set.
        if (_background1Panel != null)
        {
            _background1Panel.gameObject.active = false;
            _backgroundTilePanel.gameObject.active = false;
        }

        // Unity's Destroy takes effect at the end of the frame, so childCount and the GetChild
        // indices stay valid during the loop.
        int count = _backgroundPanel.transform.childCount;
        int childIndex;
        for (childIndex = 0; childIndex < count; childIndex++)
        {
            // Children named NOTHint, NOTLabel and NOTLabelBg survive; every other child is
            // destroyed.
            if (_backgroundPanel.transform.GetChild(childIndex).name.Equals("NOTHint"))
            {
                continue;
            }

            if (_backgroundPanel.transform.GetChild(childIndex).name.Equals("NOTLabel"))
            {
                continue;
            }

            if (_backgroundPanel.transform.GetChild(childIndex).name.Equals("NOTLabelBg"))
            {
                continue;
            }

            Destroy(_backgroundPanel.transform.GetChild(childIndex).gameObject);
        }

        DestroyGameTileBackground();
    }


    /// <summary>
    /// Gets the type of the cube type string ex.
    /// </summary>
    /// <returns>The cube type string ex.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private string GetCubeTypeStringEx(int xCo, int yCo)
    {
        // F marks a cell with no cube object; otherwise the cube's own type number is returned as
        // text.
        if (_cubeData[xCo, yCo] == null)
        {
            return "F";
        }

        GameCube gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        return gameCube.GetCubeType().ToString();
    }


    /// <summary>
    /// Gets the type of the cube.
    /// </summary>
    /// <returns>The cube type.</returns>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public string GetCubeType(int x, int y)
    {
        // Joins three views of a cell with colons: the _data value, the cube's own type or F, and
        // cubesTypeReflection, for example 4:4:4 when they agree or 4:F:0 with no cube object.
        // Indices are not bounds-checked.
        return _data[x, y].ToString() + ":" + GetCubeTypeStringEx(x, y) + ":" + cubesTypeReflection[x, y];
    }


    /// <summary>
    /// Determines whether this instance has cube object the specified x y.
    /// </summary>
    /// <returns><c>true</c> if this instance has cube object the specified x y; otherwise, <c>false</c>.</returns>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public bool HasCubeObject(int x, int y)
    {
        // Indices are not checked, so callers must pass on-board coordinates.
        return _cubeData[x, y] != null;
    }


    /// <summary>
    /// Games the post init.
    /// </summary>
    private void GamePostInit()
    {
        // Visits every cell once; the else-if chain applies at most one mud kind, the first of the
        // four checks that passes.
        for (int x = 0; x < row; x++)
        {
            for (int y = 0; y < colum; y++)
            {
                if (StageManager.GetInstance().BackgroundBlankNoFruitMud(x, y))
                {
                    StageManager.GetInstance().SetBackgroundMud(x, y);
                }
                else if (StageManager.GetInstance().BackgroundBlankNoFruitMud1(x, y))
                {
                    StageManager.GetInstance().SetBackgroundMud1(x, y);
                }
                else if (StageManager.GetInstance().BackgroundBlankNoFruitMud2(x, y))
                {
                    StageManager.GetInstance().SetBackgroundMud2(x, y);
                }
                else if (StageManager.GetInstance().BackgroundBlankNoFruitMud3(x, y))
                {
                    StageManager.GetInstance().SetBackgroundMud3(x, y);
                }
            }
        }
    }


    /// <summary>
    /// Determines whether this instance is wall on border the specified xCo yCo.
    /// </summary>
    /// <returns><c>true</c> if this instance is wall on border the specified xCo yCo; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private bool IsWallOnBorder(int xCo, int yCo)
    {
        // True when every cell between this one and at least one board edge, along its own x or y
        // line, is a wall, checked for lower x, higher x, lower y, then higher y. An edge cell has
        // an empty side and returns true; for xCo 3, walls at (0, yCo), (1, yCo) and (2, yCo) also
        // return true. Off-board cells return false.
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }

        bool found = false;
        int x, y;

        // The scan does not stop at the first gap; found only records that some cell in that run
        // is not a wall.
        for (x = 0; x < xCo; x++)
        {
            if (!StageManager.GetInstance().BackgroundWallSingle(x, yCo))
            {
                found = true;
            }
        }

        if (!found)
        {
            return true;
        }

        found = false;

        for (x = xCo + 1; x < row; x++)
        {
            if (!StageManager.GetInstance().BackgroundWallSingle(x, yCo))
            {
                found = true;
            }
        }

        if (!found)
        {
            return true;
        }

        found = false;

        for (y = 0; y < yCo; y++)
        {
            if (!StageManager.GetInstance().BackgroundWallSingle(xCo, y))
            {
                found = true;
            }
        }

        if (!found)
        {
            return true;
        }

        found = false;

        for (y = yCo + 1; y < colum; y++)
        {
            if (!StageManager.GetInstance().BackgroundWallSingle(xCo, y))
            {
                found = true;
            }
        }

        if (!found)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Determines whether the cube at the specified xCo yCo is not valid (outside the board, a wall or a sun).
    /// </summary>
    /// <returns><c>true</c> if the cube at the specified xCo yCo is not valid; otherwise, <c>false</c>.</returns>
    /// <param name="xCo">X co.</param>
    /// <param name="yCo">Y co.</param>
    private bool NotValidCube(int xCo, int yCo)
    {
        // Off-board coordinates are invalid, as are wall and sun cells; anything else, including
        // an empty cell, is valid.
        if (xCo < 0 || xCo >= row)
        {
            return true;
        }

        if (yCo < 0 || yCo >= colum)
        {
            return true;
        }

        if (StageManager.GetInstance().BackgroundWallSingle(xCo, yCo) ||
            StageManager.GetInstance().BackgroundSun(xCo, yCo))
        {
            return true;
        }

        return false;
    }




}
