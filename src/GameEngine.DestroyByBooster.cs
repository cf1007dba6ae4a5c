/*
 * Applies a hit to one board cell, either from a booster or from a cube's last position. A hit
 * first takes one level off any mushroom layer in the cell's background, and only when no mushroom
 * state matches does it destroy the cube found at that cell. Both methods use the same row window
 * and column bounds, the StageManager background state, the _backgroundBlock tile sprites and the
 * backgroundBlockDestroyFlag grid; once a cell's flag is set, neither method changes that cell.
 * Each mushroom step rewrites the stage state one level lower and swaps the tile sprite to match.
 * Clearing the last level also spawns a split effect and notifies the rest of the engine.
 */
using UnityEngine;
using System;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Booster hit on row xCo, column yCo. The first mushroom state in the chain that matches drops
    /// one level, and at most one branch runs per call. Every branch, including the cube search at
    /// the end, requires the cell's flag to be clear, so a later hit on a flagged cell does
    /// nothing.
    /// </summary>
    public void DestroyCubeByBooster(int xCo, int yCo)
    {
        // Only the nine rows starting at _currentWindowStartRow are handled. For example, with a
        // start row of 4, rows 4 to 12 pass and row 13 returns at once, without error or state
        // change.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
            return;
        // Columns must lie in 0 to colum - 1; negative or too-large values return before any stage
        // state or array is touched.
        if (yCo < 0 || yCo >= colum)
            return;

        // A two-level mushroom drops to one level. The flag is set first, so further hits leave
        // this cell alone while it stays set; then the stage state and the sprite are changed to
        // match.
        if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);
            // The tile's existing sprite is reused rather than replaced; only its name and alpha
            // change.
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroom1";
            sprite.alpha = 1;
            // alpha 1 keeps the tile visible, and MarkAsChanged makes NGUI rebuild the sprite with
            // its new name.
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Two-level mushroom on plain mud becomes the one-level mud form; each mud kind keeps
            // its own sprite family through every step.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroom1Mud";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Same step for the Mud1 kind: Mushroom2Mud1 becomes Mushroom1Mud1 and is drawn as
            // CubeMushroom1Mud1.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroom1Mud1";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Same step for the Mud2 kind, ending in the Mushroom1Mud2 state.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroom1Mud2";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // A one-level mushroom is stored as the Wall1 state and drawn with the plain
            // CubeMushroom sprite, which is still a visible mushroom and not yet a cleared cell.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroom";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // One-level mushroom on mud drops to the bare mushroom-on-mud state, drawn as
            // CubeMushroomMud.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroomMud";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 kind: Mushroom1Mud1 becomes MushroomMud1.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroomMud1";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 kind: Mushroom1Mud2 becomes MushroomMud2.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "CubeMushroomMud2";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Last mushroom level on a plain cell: the state becomes blank and the tile is hidden
            // with alpha 0 instead of being destroyed, so the _backgroundBlock entry still refers
            // to a live object.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "cubeBackground";
            sprite.alpha = 0;
            sprite.MarkAsChanged();
            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            // Parenting the effect to _gamePanel places it in the same panel as the board tiles.
            effect.transform.parent = _gamePanel.transform;
            // Shifts the effect from the tile's world position by half a tile in x and y,
            // converted by PixelDist; with tileWidth 80 and PixelDist 0.0025 the x offset is 80 ×
            // 0.0025 / 2 = 0.1. z is lowered by 0.01 to separate it from the tile.
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth/2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight/2.0f, sprite.transform.position.z - 0.01f);
            // Scale is the tile's width and height read through GetInstance(), so the effect
            // matches one tile.
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            // The effect's sprite is set after it is placed and sized.
            effectSprite.spriteName = "splitMushroom";
            // The same cell is passed as both coordinate pairs, since a booster hit covers exactly
            // one cell.
            NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // A mushroom on mud clears to plain mud, not to blank: the tile stays visible with
            // alpha 1 and is redrawn as the mud background.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent<UISprite>();
            sprite.spriteName = "FruitBgMud1";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            // depth 10 sets the mud tile's draw order within its panel.
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 kind clears to the Mud1 state; its sprite is FruitBgMud2, one number higher
            // than the state name, so Mud becomes 1, Mud1 becomes 2 and Mud2 becomes 3.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "FruitBgMud2";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 kind clears to the Mud2 state and the FruitBgMud3 sprite, with the same depth,
            // effect and notification as the other mud kinds.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent<UISprite>();
            sprite.spriteName = "FruitBgMud3";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyMushroomDestroyed(xCo, yCo, xCo, yCo);
        }
        else
        {
            // Reached when no mushroom state matched, or when the cell is flagged. Searches
            // allCubes for a cube whose previous position is this cell.
            foreach (GameObject go in allCubes)
            {
                GameCube scCube = go.GetComponent(typeof(GameCube)) as GameCube;
                // On a wall background every cube is skipped. The test does not depend on the
                // cube, so the whole loop then ends with no change.
                if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
                {
                    continue;
                }
                // Cubes are matched by GetPrevX/GetPrevY. The flag test repeats the guard used by
                // the mushroom branches; this path does not set the flag itself.
                if (scCube.GetPrevX() == xCo && scCube.GetPrevY() == yCo && !backgroundBlockDestroyFlag[xCo, yCo])
                {
                    // A power cube first triggers a splash at its own COX/COY coordinates, which
                    // are read separately from the previous position used for matching.
                    if (scCube.IsPowerCube())
                    {
                        NotifySplashAt(scCube.GetCOX(), scCube.GetCOY());
                    }
                    scCube.DestroyMeByPower();
                    // Stores the local wall-clock time of this destruction in destroyingTime.
                    destroyingTime = System.DateTime.Now;
                    // Only the first matching cube is destroyed; any other cube at the same
                    // previous position stays.
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Hit on the cell that a cube last occupied. Unlike DestroyCubeByBooster, it returns at once
    /// on a flagged cell, plays a downgrade effect on each partial step, and reports full clears
    /// through NotifyWallDestroyed. It also sets the flag after destroying a cube and does not skip
    /// wall cells.
    /// </summary>
    public void DestroyCubeWithLastPox(int xCo, int yCo)
    {
        // Same nine-row window as the booster path: rows from _currentWindowStartRow through
        // _currentWindowStartRow + 8.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
            return;
        // Same column range, 0 to colum - 1.
        if (yCo < 0 || yCo >= colum)
            return;
        // A flagged cell returns here, so the flag tests in each branch below cannot fail.
        if (backgroundBlockDestroyFlag[xCo, yCo])
            return;

        if (StageManager.GetInstance().BackgroundBlockMushroom2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Same two-to-one step as the booster path, followed by a downgrade effect at the
            // tile's world position.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlockMushroom1(xCo, yCo);
            UISprite m_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            m_sprite.spriteName = "CubeMushroom1";
            m_sprite.alpha = 1;
            m_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(m_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Two-level mushroom on mud becomes the one-level mud form, with the same downgrade
            // effect.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud(xCo, yCo);
            UISprite mud_mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mud_mush_sprite.spriteName = "CubeMushroom1Mud";
            mud_mush_sprite.alpha = 1;
            mud_mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mud_mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 kind: Mushroom2Mud1 becomes Mushroom1Mud1.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud1(xCo, yCo);
            UISprite mud_mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mud_mush_sprite.spriteName = "CubeMushroom1Mud1";
            mud_mush_sprite.alpha = 1;
            mud_mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mud_mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 kind: Mushroom2Mud2 becomes Mushroom1Mud2.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroom1Mud2(xCo, yCo);
            UISprite mud_mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mud_mush_sprite.spriteName = "CubeMushroom1Mud2";
            mud_mush_sprite.alpha = 1;
            mud_mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mud_mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // One-level mushroom becomes the Wall1 state with the CubeMushroom sprite, as in the
            // booster path, plus the downgrade effect.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundWall1(xCo, yCo);
            UISprite mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mush_sprite.spriteName = "CubeMushroom";
            mush_sprite.alpha = 1;
            mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // One-level mushroom on mud drops to the bare mushroom-on-mud state.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud(xCo, yCo);
            UISprite m_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            m_sprite.spriteName = "CubeMushroomMud";
            m_sprite.alpha = 1;
            m_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(m_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 kind: Mushroom1Mud1 becomes MushroomMud1.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud1(xCo, yCo);
            UISprite mud_mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mud_mush_sprite.spriteName = "CubeMushroomMud1";
            mud_mush_sprite.alpha = 1;
            mud_mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mud_mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 kind: Mushroom1Mud2 becomes MushroomMud2.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlankMushroomMud2(xCo, yCo);
            UISprite mud_mush_sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            mud_mush_sprite.spriteName = "CubeMushroomMud2";
            mud_mush_sprite.alpha = 1;
            mud_mush_sprite.MarkAsChanged();
            // 播放降级的效果
            PlayMushroomDowngradeEffect(mud_mush_sprite.transform.position);
        }
        else if (StageManager.GetInstance().BackgroundBlockMushroom(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Last mushroom level on a plain cell: the state becomes blank. Unlike the booster
            // path, the tile's game object is destroyed below instead of being hidden.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "cubeBackground";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            // The offset is half a tile in x and y and 0.01 lower in z, computed from the tile
            // sprite before that sprite's object is destroyed.
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            // The tile object is removed only after its position has been copied to the effect;
            // the _backgroundBlock entry is not cleared here.
            Destroy(sprite.gameObject);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            // Full clears on this path are reported through NotifyWallDestroyed, where the booster
            // path calls NotifyMushroomDestroyed.
            this.NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mushroom on mud clears to plain mud, and the tile is kept and redrawn as FruitBgMud1
            // at depth 10.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent<UISprite>();
            sprite.spriteName = "FruitBgMud1";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud1(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud1 kind clears to the Mud1 state with the FruitBgMud2 sprite.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
            sprite.spriteName = "FruitBgMud2";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else if (StageManager.GetInstance().BackgroundBlankMushroomMud2(xCo, yCo) && !backgroundBlockDestroyFlag[xCo, yCo])
        {
            // Mud2 kind clears to the Mud2 state with the FruitBgMud3 sprite.
            backgroundBlockDestroyFlag[xCo, yCo] = true;
            StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
            UISprite sprite = _backgroundBlock[xCo, yCo].GetComponent<UISprite>();
            sprite.spriteName = "FruitBgMud3";
            sprite.alpha = 1;
            sprite.MarkAsChanged();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
            sprite.depth = 10;

            // 产生被破坏的效果
            GameObject effect = (GameObject)Instantiate(DestroyWallEffectPrefab);
            effect.transform.parent = _gamePanel.transform;
            effect.transform.position = new Vector3(sprite.transform.position.x + MyUIRoot.GetInstance().PixelDist * tileWidth / 2.0f, sprite.transform.position.y + MyUIRoot.GetInstance().PixelDist * tileHeight / 2.0f, sprite.transform.position.z - 0.01f);
            effect.transform.localScale = new Vector3(GetInstance().tileWidth, GetInstance().tileHeight, 1);
            UISprite effectSprite = effect.GetComponent(typeof(UISprite)) as UISprite;
            effectSprite.spriteName = "splitMushroom";
            this.NotifyWallDestroyed(xCo, yCo, xCo, yCo);
        }
        else
        {
            // Cubes are matched by last position rather than previous position. There is no wall
            // check and no splash for power cubes.
            foreach (GameObject go in allCubes)
            {
                GameCube scCube = go.GetComponent(typeof(GameCube)) as GameCube;
                if (scCube.GetLastX() == xCo && scCube.GetLastY() == yCo)
                {
                    // DestoryMeByPowerEx is used here, where the booster path calls
                    // DestroyMeByPower.
                    scCube.DestoryMeByPowerEx();
                    // The flag is set only when a cube was found, so a miss leaves the cell open
                    // to later calls; break then stops after the first match.
                    backgroundBlockDestroyFlag[xCo, yCo] = true;
                    break;
                }
            }
        }
    }
}
