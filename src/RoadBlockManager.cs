using UnityEngine;

public class RoadBlockManager : MonoBehaviour
{
	public const string ROAD_BLOCK_RECORD_PREFIX = "RoadBlockUnlockRecordPrefix";
	public const int UNLOCK_COST_DIAMONDS = 10;

	private static RoadBlockManager _instance;

	public static RoadBlockManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		UpdateBlockItems();
	}

	public bool IsBlockUnlocked(int blockIndex)
	{
		return PlayerPrefs.GetInt(ROAD_BLOCK_RECORD_PREFIX + blockIndex.ToString(), 0) == 1;
	}

	//the block items are the children with a RoadBlockItemClick; unlocked ones are hidden
	private void UpdateBlockItems()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject go = transform.GetChild(i).gameObject;
			RoadBlockItemClick item = go.GetComponent(typeof(RoadBlockItemClick)) as RoadBlockItemClick;
			if (item != null && IsBlockUnlocked(item._blockIndex))
			{
				go.SetActive(false);
			}
		}
	}

	public void NotifyBlockItemUnlockButtonClicked(int blockIndex)
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		if (UserManager.GetInstance().Diamonds < UNLOCK_COST_DIAMONDS)
		{
			MessageWindow.GetInstance().PurchaseDiamonds();
			return;
		}
		UserManager.GetInstance().UseDiamonds(UNLOCK_COST_DIAMONDS);
		PlayerPrefs.SetInt(ROAD_BLOCK_RECORD_PREFIX + blockIndex.ToString(), 1);
		PlayerPrefs.Save();
		UpdateBlockItems();
	}
}
