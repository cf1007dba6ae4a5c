/*
 * Shows the goal for the current stage. Each stage mode has its own GameObject and label assigned
 * in the inspector. UpdateTarget first parks all of them at (10000,10000) through HideObjs, then
 * moves the one matching StageManager.StageMode back to the local origin and writes its label from
 * StageManager's targets. The panel is a singleton assigned in Start, so GetInstance returns null
 * before then. UpdateTarget must run after StageManager holds the stage to describe, as
 * StageNextButton does after ReInitStageData.
 */
using UnityEngine;

public class StageTargetObj : MonoBehaviour {

	/// <summary>
	/// Set in Start and returned by GetInstance; a later instance's Start would overwrite it.
	/// </summary>
	private static StageTargetObj _instance;
	
	//关卡成绩目标
	public GameObject targetScoreObj;
	public UILabel targetScoreLabel;	
	//关卡清理泥巴目标
	public GameObject targetMudObj;
	public UILabel targetMudLabel;		
	//关卡收集水果目标
	public GameObject targetGatherObj;
	/// <summary>
	/// This grid holds four slots named gatherItem1 to gatherItem4. UpdateTarget shows only the
	/// enabled slots and shifts the grid to center them.
	/// </summary>
	public UIGrid	targetGatherGrid;
	//关卡收集钻石目标
	public GameObject targetDiamondObj;
	public UILabel targetDiamondLabel;	
	//清理蘑菇精灵目标
	public GameObject targetMushroomObj;
	public UILabel targetMushroomLabel;	
	//关卡解除水果封困目标
	public GameObject targetRescueObj;
	public UILabel targetRescueLabel;	
	//关卡消灭敌对怪物目标
	public GameObject targetEnemyObj;
	public UILabel targetEnemyLabel;	
	//关卡解救泥巴下的水果目标
	public GameObject targetFromMudRescueObj;
	public UILabel targetFromMudRescueLabel;
	//颜色排序游戏关
	public GameObject targetColorSeqObj;
	public UILabel targetColorSeqLabel;
	//奇异鸟关
	public GameObject targetEggObj;
	public UILabel targetEggLabel;
	//花妖关
	public GameObject targetFlowerObj;
	public UILabel targetFlowerLabel;
	//抓小猪
	public GameObject targetPigObj;
	public UILabel targetPigLabel;
	
	//Boss关
	public GameObject targetBossObj;
	public UILabel targetBossLabel;
	
	
	public static StageTargetObj GetInstance()
	{
		return _instance;
	}
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//根据StageManager信息刷新更新提示信息
	public void UpdateTarget()
	{
		// Because everything is hidden first, a mode with no case below leaves no target panel in
		// view.
		HideObjs();
		UISprite gatherItemSprite;
		UILabel gatherLabel;
		GameObject gatherItemObj;
		switch(StageManager.GetInstance().StageMode)
		{
		case StageManager.STAGE_MODE_SCORE:
			//内容转换
			targetScoreObj.transform.localPosition = new Vector3(0,0,0);
			// For example, TargetScore 5000 with StageMoves 20 gives "Get score : 5000" and a
			// second line "You have 20 moves". With StageMoves 0, only the first line appears.
			targetScoreLabel.text = "Get score : "+ StageManager.GetInstance().TargetScore;
			
			// The moves line is added only for a positive move count; every labelled mode below
			// repeats this check.
			if(StageManager.GetInstance().StageMoves>0)
				targetScoreLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_MUD_CLEAR:
			//清理泥巴
			targetMudObj.transform.localPosition = new Vector3(0,0,0);
			targetMudLabel.text = "Clear all this mud"; 
			if(StageManager.GetInstance().StageMoves>0)
				targetMudLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_GATHER:
			//收集水果
			targetGatherObj.transform.localPosition = new Vector3(0,0,0);
			int enableGatherTarget = 0;
			// Slots are indexed 1 to 4, the same indices that GatherTargetEnable, GetGatherType
			// and GetGatherTarget take.
			for(int i =1;i<=4;++i)
			{
				gatherItemObj = targetGatherGrid.transform.FindChild("gatherItem"+i).gameObject;
				// Every slot looks up children with the same names, gather1 and gatherLabel1,
				// relative to its own gatherItem object.
				gatherItemSprite = (UISprite)gatherItemObj.transform.FindChild("gather1").GetComponent(typeof(UISprite));
				gatherLabel = (UILabel)gatherItemObj.transform.FindChild("gatherLabel1").GetComponent(typeof(UILabel));
				if(StageManager.GetInstance().GatherTargetEnable(i))
				{
					gatherItemObj.active = true;
					// The fruit icon name comes from GameTopBannerView for slot i's gather type,
					// and the label shows that slot's target count.
					gatherItemSprite.spriteName = GameTopBannerView.GetInstance()
						.GetGatherSprite(StageManager.GetInstance().GetGatherType(i));
					gatherLabel.text = StageManager.GetInstance().GetGatherTarget(i).ToString();
					// Counts the visible slots so the switch below can center the row.
					enableGatherTarget ++;
				}else{
					gatherItemObj.active = false;
				}
			}
			// Each extra visible slot moves the grid 50 units further left: one slot sits at -15,
			// two at -65, three at -115 and four at -165. With no slot enabled, no case matches
			// and the grid keeps its previous x. The y and z values are kept in every case.
			switch(enableGatherTarget)
			{
			case 1:			//设定为居中
				targetGatherGrid.transform.localPosition = 
					new Vector3(-15f,targetGatherGrid.transform.localPosition.y,targetGatherGrid.transform.localPosition.z);
				break;
			case 2:			//设定为居中
				targetGatherGrid.transform.localPosition = 
					new Vector3(-65f,targetGatherGrid.transform.localPosition.y,targetGatherGrid.transform.localPosition.z);
				break;
			case 3:
				targetGatherGrid.transform.localPosition = 
					new Vector3(-115f,targetGatherGrid.transform.localPosition.y,targetGatherGrid.transform.localPosition.z);
				break;
			case 4:
				targetGatherGrid.transform.localPosition = 
					new Vector3(-165f,targetGatherGrid.transform.localPosition.y,targetGatherGrid.transform.localPosition.z);
				break;
			}
			break;
		case StageManager.STAGE_MODE_DIAMOND:
			//收集钻石
			targetDiamondObj.transform.localPosition = new Vector3(0,0,0);
			// For example, TargetDiamondNum 3 reads "Bring 3 keys to the bottom."
			targetDiamondLabel.text = "Bring "+StageManager.GetInstance().TargetDiamondNum+" keys to the bottom.";
			if(StageManager.GetInstance().StageMoves>0)
				targetDiamondLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_MUSHROOM:
			//消灭蘑菇
			targetMushroomObj.transform.localPosition = new Vector3(0,0,0);
			targetMushroomLabel.text = "Clear all mushrooms";
			if(StageManager.GetInstance().StageMoves>0)
				targetMushroomLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_ENEMY:
			//消灭敌对目标
			targetEnemyObj.transform.localPosition = new Vector3(0,0,0);
			targetEnemyLabel.text = "Clear all enemies";
			if(StageManager.GetInstance().StageMoves>0)
				targetEnemyLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_EGG:
			//奇异鸟关
			targetEggObj.transform.localPosition = new Vector3(0,0,0);
			targetEggLabel.text = "Birth your birds";
			if(StageManager.GetInstance().StageMoves>0)
				targetEggLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_FLOWER:
			//种花
			targetFlowerObj.transform.localPosition = new Vector3(0,0,0);
			targetFlowerLabel.text = "Grow your flowers";
			if(StageManager.GetInstance().StageMoves>0)
				targetFlowerLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_PIG:
			//抓小猪
			targetPigObj.transform.localPosition = new Vector3(0,0,0);
			targetPigLabel.text = "Catch pigs";
			if(StageManager.GetInstance().StageMoves>0)
				targetPigLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
			
		// Boss mode only brings its object into view; no label text and no moves line are written.
		case StageManager.STAGE_MODE_BOSS:
			//Boss关
			targetBossObj.transform.localPosition = new Vector3(0,0,0);
			break;
			
		case StageManager.STAGE_MODE_RESCUE:
			//解除封困
			targetRescueObj.transform.localPosition = new Vector3(0,0,0);
			//内容转换
			targetRescueLabel.text = "Rescue trapped fruits";
			if(StageManager.GetInstance().StageMoves>0)
				targetRescueLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_RESCUE_FROM_MUD:
			//解救泥巴附近的水果
			targetFromMudRescueObj.transform.localPosition = new Vector3(0,0,0);
			//内容转换
			targetFromMudRescueLabel.text = "Rescue mud fruits";
			if(StageManager.GetInstance().StageMoves>0)
				targetFromMudRescueLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		case StageManager.STAGE_MODE_COLOR_SQE:
			//颜色排序游戏
			targetColorSeqObj.transform.localPosition = new Vector3(0,0,0);
			//内容转换
			targetColorSeqLabel.text = "Fullfill colored fruits.";
			if(StageManager.GetInstance().StageMoves>0)
				targetColorSeqLabel.text += "\nYou have "+StageManager.GetInstance().StageMoves+" moves";
			break;
		}
	}
	
	/// <summary>
	/// Parks each target object far outside the view at local (10000,10000) instead of deactivating
	/// it, so UpdateTarget can reveal one by moving it back to the origin. Any target object added
	/// to the class must be parked here too, or it can stay in view next to the chosen one.
	/// </summary>
	private void HideObjs()
	{
		targetScoreObj.transform.localPosition = new Vector3(10000,10000,0);
		targetMudObj.transform.localPosition = new Vector3(10000,10000,0);
		targetGatherObj.transform.localPosition = new Vector3(10000,10000,0);
		targetDiamondObj.transform.localPosition = new Vector3(10000,10000,0);
		targetMushroomObj.transform.localPosition = new Vector3(10000,10000,0);
		targetEnemyObj.transform.localPosition = new Vector3(10000,10000,0);
		targetRescueObj.transform.localPosition = new Vector3(10000,10000,0);
		targetFromMudRescueObj.transform.localPosition = new Vector3(10000,10000,0);
		targetColorSeqObj.transform.localPosition = new Vector3(10000,10000,0);
		targetEggObj.transform.localPosition = new Vector3(10000,10000,0);
		targetFlowerObj.transform.localPosition = new Vector3(10000,10000,0);
		targetPigObj.transform.localPosition = new Vector3(10000,10000,0);
		targetBossObj.transform.localPosition = new Vector3(10000,10000,0);
	}
}
