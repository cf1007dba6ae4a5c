using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour {

    public void InvokeFishPowerCrossAt(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5)
    {
        fpx1 = x1; fpx2 = x2; fpx3 = x3; fpx4 = x4; fpx5 = x5;
        fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4; fpy5 = y5;
        StartCoroutine("InvokeFishPowerCrossAtCo");
    }

	// 协程
	private IEnumerator InvokeFishPowerCrossAtCo()
	{
		// 后面需要非常多的参数，所以先把它们赋值一遍
		int x1,x2,x3,x4,x5;
		int y1,y2,y3,y4,y5;

		x1=fpx1;x2=fpx2;x3=fpx3;x4=fpx4;x5=fpx5;
		y1=fpy1;y2=fpy2;y3=fpy3;y4=fpy4;y5=fpy5;

		fishPowerDisplayCount ++;

		GameObject originObject;
		FishPower_4_2_2 bubbleScript;
		FishPower_4_2_1 lineScript;

		originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
		originObject.transform.parent = _powerPanel.transform;
		originObject.transform.localPosition = GetCubePosition(x1, y1);

		yield return new WaitForSeconds(0.08f);

		// 可以开始绘画背景特效了
		for(int i=0;i<5;i++)
		{
			originObject = Instantiate(fishPowerPrefab_4_2_2) as GameObject;
			originObject.transform.parent = _powerPanel.transform;
			bubbleScript = originObject.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
			bubbleScript.SetTarget(GetCubePosition(x1,y1));
		}
		for(int i=0;i<5;i++)
		{
			originObject = Instantiate(fishPowerPrefab_4_2_1) as GameObject;
			originObject.transform.parent = _powerPanel.transform;
			lineScript = originObject.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
			lineScript.SetTarget(GetCubePosition(x1,y1));
		}

		yield return new WaitForSeconds(0.08f);
		for(int i=0;i<5;i++)
		{
			originObject = Instantiate(fishPowerPrefab_4_2_2) as GameObject;
			originObject.transform.parent = _powerPanel.transform;
			bubbleScript = originObject.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
			bubbleScript.SetTarget(GetCubePosition(x1,y1));
		}
		for(int i=0;i<5;i++)
		{
			originObject = Instantiate(fishPowerPrefab_4_2_1) as GameObject;
			originObject.transform.parent = _powerPanel.transform;
			lineScript = originObject.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
			lineScript.SetTarget(GetCubePosition(x1,y1));
		}

		yield return new WaitForSeconds(0.1f);

        originObject = Instantiate(fishPowerPrefab_c_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);

		yield return new WaitForSeconds(0.12f);

		// 一个一个地来吧，在色块消除特效的地方绘制特效
		GameCube cubeScript;

		// 扫描1号线(十字)
		for (int i = 0; i < row; i++) {
			if (i == x1)
				continue;
			cubeScript = GetCubeScriptWithTarget(i, y1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
				originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
				originObject.transform.parent = _powerPanel.transform;
				originObject.transform.localPosition = GetCubePosition (i, y1);
                cubeScript.OutputNum += 1;
            }
		}

		// 扫描2号线(十字)
		for (int i = 0; i < colum; i++) {
			if (i == y1)
				continue;
			cubeScript = GetCubeScriptWithTarget(x1, i);
			if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
				originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
				originObject.transform.parent = _powerPanel.transform;
				originObject.transform.localPosition = GetCubePosition (x1, i);
                cubeScript.OutputNum += 1;
			}
		}
		yield return new WaitForSeconds(0.5f);

      	fishPowerDisplayCount --;
	}


    // 5类型的特效
    public void InvokeFishPower5At(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5, int tt)
    {
        fpx1 = x1; fpx2 = x2; fpx3 = x3; fpx4 = x4; fpx5 = x5;
        fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4; fpy5 = y5;
        disType = tt;
        StartCoroutine("InvokeFishPower5AtCo");
    }

    // 协程
    private IEnumerator InvokeFishPower5AtCo()
    {
        // 后面需要非常多的参数，所以先把它们赋值一遍
        int x1, x2, x3, x4, x5;
        int y1, y2, y3, y4, y5;

        x1 = fpx1; x2 = fpx2; x3 = fpx3; x4 = fpx4; x5 = fpx5;
        y1 = fpy1; y2 = fpy2; y3 = fpy3; y4 = fpy4; y5 = fpy5;

        fishPowerDisplayCount++;

        GameObject originObject;

        originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);

        originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x2, y2);

        originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x3, y3);

        originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x4, y4);

        originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x5, y5);


        yield return new WaitForSeconds(0.08f);



        originObject = Instantiate(fishPowerPrefab_5_1) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.1f);

        originObject = Instantiate(fishPowerPrefab_5_2) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);

        // 发射子弹
        foreach (GameObject cube in allCubes)
        {
            // 获得引用
            GameCube targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;

            if (targetScript.GetCubeType() != disType)
                continue;

            if (targetScript.GetCOX() == x1 && targetScript.GetCOY() == y1)
                continue;
            if (targetScript.GetCOX() == x2 && targetScript.GetCOY() == y2)
                continue;
            if (targetScript.GetCOX() == x3 && targetScript.GetCOY() == y3)
                continue;
            if (targetScript.GetCOX() == x4 && targetScript.GetCOY() == y4)
                continue;
            if (targetScript.GetCOX() == x5 && targetScript.GetCOY() == y5)
                continue;

            originObject = Instantiate(fishPowerPrefab_5_4) as GameObject;
            originObject.transform.parent = _powerPanel.transform;
            originObject.transform.localPosition = GetCubePosition(x1, y1);

            FishPower_5_4 bulletScript = originObject.GetComponent(typeof(FishPower_5_4)) as FishPower_5_4;
            bulletScript.SetTargetCube(targetScript);
            
        }



        yield return new WaitForSeconds(0.15f);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        FishPower_5_3 stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(0);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(90);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(180);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(270);


        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(30);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(60);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(120);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(150);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(210);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(240);

        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(300);


        originObject = Instantiate(fishPowerPrefab_5_3) as GameObject;
        originObject.transform.parent = _powerPanel.transform;
        originObject.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = originObject.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 320);
        stickScript.SetStartRotation(330);

        yield return new WaitForSeconds(1.2f);

        fishPowerDisplayCount--;
    }

    public int FishPower5BulletNum {
        get{return fishPower5BulletNum;}
        set{fishPower5BulletNum = value;}
    }

    public void NotifyFishPower5CrushAt(GameCube tScript)
    {
        // 没有空指针是说有可能没有线经过
        if (tScript != null)
        {
            GameObject originObject;
            originObject = Instantiate(fishPowerPrefab_4_1) as GameObject;
            originObject.transform.parent = _powerPanel.transform;
            originObject.transform.localPosition = tScript.transform.localPosition;
        }
 
    }

    public void ResetBackgroundBlockFlags()
    {
        // 重置底层阻挡标记
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                backgroundBlockDestroyFlag[i, j] = false;
            }
        }

        // 重置色块死亡标记
        GameCube cubeScript;
        foreach (GameObject cube in allCubes)
        {
            // 获得引用
            cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.PowerFruitsLiveOneStepFlag = true;
        }

        // 重置色块消亡标记
        foreach (GameObject cube in allCubes)
        {
            // 获得引用
            cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.HaveDestroyedByPower = false;
        }
        

    }
}
