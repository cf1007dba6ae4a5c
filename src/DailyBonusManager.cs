/*
 * Tracks a chain of daily reward slots numbered 1 to bonusItemsCount, saving each slot's status
 * and claim time in PlayerPrefs under a prefix plus the slot number. Start registers the
 * singleton, sizes the arrays, reads the records and then decides which slot, if any, can be
 * claimed today. NotifyBonusItemClicked claims a claimable slot, stamps the time, saves and grants
 * that slot's reward. Missing a day resets every slot, and ResetAllRecords then reruns the status
 * update, which makes slot 1 claimable.
 */
using UnityEngine;
using System;

public class DailyBonusManager : MonoBehaviour {
	
	private static DailyBonusManager _instance;
	
	/// <summary>
	/// The keys are built as prefix + index, for example BonusItemStatusRecordPrefix3.
	/// </summary>
	public const string BONUS_ITEM_STATUS_RECORD_PREFIX = "BonusItemStatusRecordPrefix";
	public const string BONUS_ITEM_CHECK_TIME_PREFIX = "BonusItemCheckTimePrefix";
	
	/// <summary>
	/// CAN_CHECK is set only in memory and is never written to PlayerPrefs, so it is recalculated
	/// on each Start.
	/// </summary>
	public const int BONUS_ITEM_STATUS_UNCHECK = 0;
	public const int BONUS_ITEM_STATUS_CHECKED = 1;
	public const int BONUS_ITEM_STATUS_CAN_CHECK = 2;
	
	/// <summary>
	/// Public so that it can be changed before Start sizes the arrays from it.
	/// </summary>
	public int bonusItemsCount = 15;
	private int[] bonusItemsStatus;
	private DateTime[] bonusItemsCheckTime;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		
		bonusItemsStatus = new int[bonusItemsCount+1];//从0~14，共15个，数组大小声明为16、用索引为1~15方便
		bonusItemsCheckTime = new DateTime[bonusItemsCount+1];
		
		ReadRecords();
		
		UpdateAllItemsStatusSinceLastTime();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Returns null until this component's Start has run.
	/// </summary>
	public static DailyBonusManager GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Missing status keys default to UNCHECK, and missing or empty times leave the slot's DateTime
	/// at its default. The string being parsed is the one written by DateTime.ToString when the
	/// slot was claimed.
	/// </summary>
	public void ReadRecords()
	{
		for(int bIndex = 1; bIndex <= bonusItemsCount; bIndex ++)
		{
			bonusItemsStatus[bIndex] = PlayerPrefs.GetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), BONUS_ITEM_STATUS_UNCHECK);
			string checkTimeStr = PlayerPrefs.GetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), string.Empty);
			if(checkTimeStr.Equals(string.Empty))
			{
				continue;
			}
			bonusItemsCheckTime[bIndex] = DateTime.Parse(checkTimeStr);
		}
	}
	
	/// <summary>
	/// Saves slots 1 to dIndex as checked with a fixed timestamp and clears the rest. It updates
	/// the status array and PlayerPrefs but not the check times held in memory.
	/// </summary>
	public void TestToDay(int dIndex)
	{
		DateTime pseudoDateTime = new DateTime(2014, 12, 1);
		for(int bIndex = 1; bIndex <= dIndex; bIndex ++)
		{
			bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_CHECKED;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), bonusItemsStatus[bIndex]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), pseudoDateTime.ToString());
		}
		for(int bIndex = (dIndex+1); bIndex <= bonusItemsCount; bIndex ++)
		{
			bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_UNCHECK;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), bonusItemsStatus[bIndex]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), string.Empty);
		}
		PlayerPrefs.Save();
	}
	
	/*
	a = 2014年11月30日地day1
	b = 用户当前日期
	c = a + 1 = 2014年12月1日（不处于本月31天的双十一情况下谈a+1，处于双十一情况下10月31+1=11月1日）
	-c.day != b.day||c.month != b.month ---- 需要Reset ----
	*/
	public void UpdateAllItemsStatusSinceLastTime()
	{
		// After this loop, index is the first slot that is not checked, or bonusItemsCount + 1 if
		// every slot is checked.
		int index;
		for(index = 1; index <= bonusItemsCount; index ++)
		{
			if(bonusItemsStatus[index] != BONUS_ITEM_STATUS_CHECKED)
			{
				break;
			}
		}//结束之后，index是下个要check的item的index，或者全部游戏都进行reward过来了
		
		// Nothing has been claimed yet, so slot 1 becomes claimable; no time check is needed.
		if(index == 1)
		{
			bonusItemsStatus[1] = BONUS_ITEM_STATUS_CAN_CHECK;
			return;
			
		}else// 0权威记录是count~1处于checked状态、记录完整。wathever,每过24小时在Resest中把1置为can check
		if (index == bonusItemsCount+1) 
		{
			// the last day claimed today: the calendar starts over tomorrow
			if(bonusItemsCheckTime[bonusItemsCount].Month == System.DateTime.Now.Month && bonusItemsCheckTime[bonusItemsCount].Day == System.DateTime.Now.Day)
			{
				return;
			}
			// The last slot was claimed on an earlier day, so the chain restarts; the reset calls
			// back here, finds index 1 and marks slot 1 claimable.
			ResetAllRecords();
			return;
		}
		
		// All comparisons use only month and day. For example, a last claim on the 10th gives an
		// expected day of the 11th: today the 10th returns with nothing claimable, the 11th
		// unlocks the slot, and the 12th or later resets the chain. AddDays rolls a month's last
		// day over to day 1 of the next month.
		DateTime todayTime = System.DateTime.Now;
		DateTime expectTime = bonusItemsCheckTime[index-1].AddDays(1);
		if(bonusItemsCheckTime[index-1].Month == todayTime.Month && bonusItemsCheckTime[index-1].Day == todayTime.Day)
		{
			return;
		}
		if(expectTime.Month == todayTime.Month && expectTime.Day == todayTime.Day)
		{
			bonusItemsStatus[index] = BONUS_ITEM_STATUS_CAN_CHECK;
		}else
		{
			ResetAllRecords();
		}
	}
	
	/// <summary>
	/// After this clears the status and time keys, the recursive update returns at index 1, so the
	/// recursion ends after one step.
	/// </summary>
	public void ResetAllRecords()
	{
		for(int bIndex = 1; bIndex <= bonusItemsCount; bIndex ++)
		{
			bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_UNCHECK;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), bonusItemsStatus[bIndex]);
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), string.Empty);
		}
		PlayerPrefs.Save();
		
		UpdateAllItemsStatusSinceLastTime();
	}
	
	public int GetNextUnCheckedItem()
	{
		for(int bIndex = 1; bIndex <= bonusItemsCount; bIndex ++)
		{
			if(bonusItemsStatus[bIndex] != BONUS_ITEM_STATUS_CHECKED)
			{
				return bIndex;
			}
		}
		
		return 1;//全部check完了，下次起始就从第一个开始check
	}
	
	
	
	/// <summary>
	/// True only when the latest update has marked a slot claimable and it has not been clicked
	/// yet.
	/// </summary>
	public bool HaveBonusItemCanCheck()
	{
		for(int bIndex = 1; bIndex <= bonusItemsCount; bIndex ++)
		{
			if( bonusItemsStatus[bIndex] == BONUS_ITEM_STATUS_CAN_CHECK )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns -1 for any index outside 1 to bonusItemsCount.
	/// </summary>
	public int GetBonusItemStatus(int bIndex)
	{
		if(bIndex < 1 | bIndex > bonusItemsCount)
		{
			return -1;
		}
		return bonusItemsStatus[bIndex];
	}
	
	/// <summary>
	/// Does nothing unless the slot is currently claimable, so repeated clicks cannot grant a
	/// reward twice. The next slot is not unlocked here; the following day's Start does that.
	/// </summary>
	public void NotifyBonusItemClicked(int bIndex, JMDailyBonusItemScript itemScript)
	{
		if(bonusItemsStatus[bIndex] == BONUS_ITEM_STATUS_CAN_CHECK)
		{
			bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_CHECKED;
			PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX + bIndex.ToString(), bonusItemsStatus[bIndex]);
			
			bonusItemsCheckTime[bIndex] = System.DateTime.Now;
			PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX + bIndex.ToString(), bonusItemsCheckTime[bIndex].ToString());
			
			PlayerPrefs.Save();
			
			MusicManager.GetInstance().PlayButtonClickSound();
			
			itemScript.UpdateStatus();
			
			// The first argument of ShowBonusFlashWindow matches the reward kind: 1 for corns, 2
			// for diamonds, and 3 to 5 for boost types 1 to 3. The second argument is the amount.
			// A slot above 15 is marked checked but grants nothing.
			switch(bIndex)
			{
			case 1:
				UserManager.GetInstance().AddCorns(50);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 50);
				break;
			case 2:
				UserManager.GetInstance().AddCorns(100);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 100);
				break;
			case 3:
				UserManager.GetInstance().AddCorns(150);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 150);
				break;
			case 4:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(1,1);
				MessageWindow.GetInstance().ShowBonusFlashWindow(3, 1);
				break;
			case 5:
				UserManager.GetInstance().AddCorns(200);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 200);
				break;
			case 6:
				UserManager.GetInstance().AddCorns(300);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 300);
				break;
			case 7:
				UserManager.GetInstance().AddDiamonds(4);
				MessageWindow.GetInstance().ShowBonusFlashWindow(2, 4);
				break;
			case 8:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(1,2);
				MessageWindow.GetInstance().ShowBonusFlashWindow(3, 2);
				break;
			case 9:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(2,1);
				MessageWindow.GetInstance().ShowBonusFlashWindow(4, 1);
				break;
			case 10:
				UserManager.GetInstance().AddCorns(400);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 400);
				break;
			case 11:
				UserManager.GetInstance().AddCorns(500);
				MessageWindow.GetInstance().ShowBonusFlashWindow(1, 500);
				break;
			case 12:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(1,3);
				MessageWindow.GetInstance().ShowBonusFlashWindow(3, 3);
				break;
			case 13:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(2,2);
				MessageWindow.GetInstance().ShowBonusFlashWindow(4, 2);
				break;
			case 14:
				GameBottomBannerView.GetInstance().AddBoostByNumberEx(3,1);
				MessageWindow.GetInstance().ShowBonusFlashWindow(5, 1);
				break;
			case 15:
				UserManager.GetInstance().AddDiamonds(8);
				MessageWindow.GetInstance().ShowBonusFlashWindow(2, 8);
				break;
			}
		}
	}
}
