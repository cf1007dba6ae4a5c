/*
 * Singleton panel that keeps a lock flag and an enable flag for each of four booster slots and
 * pushes both into the slot scripts. Lock flags come from the user's Stage compared against the
 * unlock-level constants. Enable flags are set by SetBoostEnable and cleared by ResetEnableFlags.
 * Slot clicks arrive through NotifyBoosterItemClicked. GetInstance returns null until Start has
 * run.
 */
using UnityEngine;

public class JMBoosterPanel : MonoBehaviour
{
	/// <summary>
	/// A booster unlocks when Stage is at least its value. For example, Stage 4 unlocks boosters 1
	/// and 2 but not 3 or 4.
	/// </summary>
	public const int BOOSTER_1_UNLOCK_LEVEL = 3;

	public const int BOOSTER_2_UNLOCK_LEVEL = 4;

	public const int BOOSTER_3_UNLOCK_LEVEL = 16;

	public const int BOOSTER_4_UNLOCK_LEVEL = 500;

	public JMBoosterItemScript booster1Script;

	public JMBoosterItemScript booster2Script;

	public JMBoosterItemScript booster3Script;

	public JMBoosterItemScript booster4Script;

	/// <summary>
	/// Lock flags start true, so every slot counts as locked until UpdateAllBoosterStatus runs.
	/// </summary>
	private bool boost1LockFlag = true;

	private bool boost2LockFlag = true;

	private bool boost3LockFlag = true;

	private bool boost4LockFlag = true;

	/// <summary>
	/// Enable flags default to false and are read through IsBoostEnable.
	/// </summary>
	private bool boost1EnableFlag;

	private bool boost2EnableFlag;

	private bool boost3EnableFlag;

	private bool boost4EnableFlag;

	private static JMBoosterPanel _instance;

	public static JMBoosterPanel GetInstance()
	{
		return JMBoosterPanel._instance;
	}

	private void Start()
	{
		JMBoosterPanel._instance = this;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Recomputes all four lock flags from the current Stage, then redraws each slot with its lock
	/// and enable flags.
	/// </summary>
	public void UpdateAllBoosterStatus()
	{
		if (UserManager.GetInstance().Stage >= JMBoosterPanel.BOOSTER_1_UNLOCK_LEVEL)
		{
			this.boost1LockFlag = false;
		}
		else
		{
			this.boost1LockFlag = true;
		}
		if (UserManager.GetInstance().Stage >= JMBoosterPanel.BOOSTER_2_UNLOCK_LEVEL)
		{
			this.boost2LockFlag = false;
		}
		else
		{
			this.boost2LockFlag = true;
		}
		if (UserManager.GetInstance().Stage >= JMBoosterPanel.BOOSTER_3_UNLOCK_LEVEL)
		{
			this.boost3LockFlag = false;
		}
		else
		{
			this.boost3LockFlag = true;
		}
		if (UserManager.GetInstance().Stage >= JMBoosterPanel.BOOSTER_4_UNLOCK_LEVEL)
		{
			this.boost4LockFlag = false;
		}
		else
		{
			this.boost4LockFlag = true;
		}
		// Booster 2's enable flag follows the bottom banner's Boost1Num. Any positive count turns
		// it on; zero or less turns it off, even right after SetBoostEnable(2).
		if (GameBottomBannerView.GetInstance().Boost1Num > 0)
		{
			this.boost2EnableFlag = true;
		}
		else
		{
			this.boost2EnableFlag = false;
		}
		this.booster1Script.SetLocked(this.boost1LockFlag, this.boost1EnableFlag);
		this.booster2Script.SetLocked(this.boost2LockFlag, this.boost2EnableFlag);
		this.booster3Script.SetLocked(this.boost3LockFlag, this.boost3EnableFlag);
		this.booster4Script.SetLocked(this.boost4LockFlag, this.boost4EnableFlag);
	}

	/// <summary>
	/// Clears all four enable flags, applies the Boost1Num rule for booster 2 again, and redraws
	/// the slots.
	/// </summary>
	public void ResetEnableFlags()
	{
		this.boost1EnableFlag = false;
		this.boost2EnableFlag = false;
		this.boost3EnableFlag = false;
		this.boost4EnableFlag = false;
		if (GameBottomBannerView.GetInstance().Boost1Num > 0)
		{
			this.boost2EnableFlag = true;
		}
		else
		{
			this.boost2EnableFlag = false;
		}
		this.UpdateAllBoosterStatus();
	}

	/// <summary>
	/// Any index outside 1 to 4 returns false.
	/// </summary>
	public bool IsBoostEnable(int bIndex)
	{
		switch (bIndex)
		{
		case 1:
			return this.boost1EnableFlag;
		case 2:
			return this.boost2EnableFlag;
		case 3:
			return this.boost3EnableFlag;
		case 4:
			return this.boost4EnableFlag;
		default:
			return false;
		}
	}

	/// <summary>
	/// Enables one slot and redraws it at once; an index outside 1 to 4 changes no flag. The full
	/// refresh afterwards reapplies the lock flags and the booster 2 rule.
	/// </summary>
	public void SetBoostEnable(int bIndex)
	{
		UnityEngine.Debug.Log("SetBoostEnable  enter  bIndex=" + bIndex);
		switch (bIndex)
		{
		case 1:
			this.boost1EnableFlag = true;
			this.booster1Script.SetLocked(this.boost1LockFlag, this.boost1EnableFlag);
			break;
		case 2:
			this.boost2EnableFlag = true;
			this.booster2Script.SetLocked(this.boost2LockFlag, this.boost2EnableFlag);
			break;
		case 3:
			this.boost3EnableFlag = true;
			this.booster3Script.SetLocked(this.boost3LockFlag, this.boost3EnableFlag);
			break;
		case 4:
			this.boost4EnableFlag = true;
			this.booster4Script.SetLocked(this.boost4LockFlag, this.boost4EnableFlag);
			break;
		}
		this.UpdateAllBoosterStatus();
	}

	/// <summary>
	/// A locked or already enabled slot ignores the click. Otherwise slots 1 to 3 open the buy
	/// window with their own index.
	/// </summary>
	public void NotifyBoosterItemClicked(int bIndex)
	{
		UnityEngine.Debug.Log("JMBoosterPanel  NotifyBoosterItemClicked   enter  bIndex=" + bIndex);
		switch (bIndex)
		{
		case 1:
			if (this.boost1LockFlag)
			{
				return;
			}
			if (this.boost1EnableFlag)
			{
				return;
			}
			MessageWindow.GetInstance().ShowBuyBoosterWindow(1);
			break;
		case 2:
			if (this.boost2LockFlag)
			{
				return;
			}
			if (this.boost2EnableFlag)
			{
				return;
			}
			MessageWindow.GetInstance().ShowBuyBoosterWindow(2);
			break;
		case 3:
			if (this.boost3LockFlag)
			{
				return;
			}
			if (this.boost3EnableFlag)
			{
				return;
			}
			MessageWindow.GetInstance().ShowBuyBoosterWindow(3);
			break;
		case 4:
			if (this.boost4LockFlag)
			{
				return;
			}
			if (this.boost4EnableFlag)
			{
				return;
			}
			break;
		}
	}
}
