/*
 * Keeps the time of the last spin in PlayerPrefs and counts down to the next free spin. Start
 * loads the stored time, and UpdateSpinTime and ResetSpinTime write it back. Each frame, Update
 * recomputes the free flag and the seconds left, then shows either FREE or an hh:mm:ss countdown
 * on the assigned label.
 */
using UnityEngine;

public class SpinManager : MonoBehaviour 
{
	public const int SPIN_COST = 4;
	public const string LAST_SPIN_RECORD_NAME = "LastSpinTimeRecord";
	public const int SPIN_FREE_TIME = 720 * 60; //	12*60*60 seconds  - half day.
	
	
	public UILabel _iconButtonLabel;
	private static SpinManager _instance;
	private bool _freeSpinFlag;
	private double _freeTimeLeft;
	private System.DateTime lastSpinTime = new System.DateTime();
	
	public static SpinManager GetInstance()
	{
		return _instance;
	}
	
	void Start()
	{
		_instance = this;	
		
		string record = PlayerPrefs.GetString(LAST_SPIN_RECORD_NAME, string.Empty);
		
		if(record.Equals(string.Empty))		//There is no record yet. Not Spinned yet.
		{
			// With no record, a fixed past date makes the elapsed time exceed SPIN_FREE_TIME, so
			// the first spin shows as free.
			lastSpinTime = new System.DateTime(2000, 1, 1);
		}
		else
		{
			lastSpinTime = System.DateTime.Parse(record);	
		}
	}
	
	public void ResetSpinTime()
	{
		lastSpinTime = new System.DateTime(2000, 1, 1);
		PlayerPrefs.SetString(LAST_SPIN_RECORD_NAME, lastSpinTime.ToString());
		PlayerPrefs.Save();
	}
	
	public void UpdateSpinTime()
	{
		// The last spin time is set to now before the difference is taken, so the difference is
		// about zero and the countdown restarts near 43200 seconds.
		lastSpinTime = System.DateTime.Now;	
		PlayerPrefs.SetString(LAST_SPIN_RECORD_NAME, lastSpinTime.ToString());
		PlayerPrefs.Save();
		
		System.DateTime now = System.DateTime.Now;
		double timeDiffer = now.Subtract(lastSpinTime).TotalSeconds;
		
		if(timeDiffer >= SPIN_FREE_TIME)	//Free spin available. Only when the time diff is enough to another free spin.
		{
			_freeSpinFlag = true;
		}
		else
		{
			_freeSpinFlag = false;	
			_freeTimeLeft = SPIN_FREE_TIME - timeDiffer;
		}
	}
	
	public bool IsFreeSpinReady()
	{
		return false;	
	}
	
	public string GetTimeLeftString()
	{
		//Elapse to hh:mm:ss.
		
		int hour = (int)(_freeTimeLeft / 3600);
		// Minutes wrap at 60. For example, 3725 seconds left gives 1 hour, 2 minutes and 5
		// seconds, formatted as 01:02:05.
		int minute = (int)((_freeTimeLeft/60)%60);
		int seconds = (int)(_freeTimeLeft % 60);
		
		return hour.ToString("00")+":"+minute.ToString("00")+":"+seconds.ToString("00");
	}
	
	
	void Update()
	{
		System.DateTime now = System.DateTime.Now;
		double timeDiffer = now.Subtract(lastSpinTime).TotalSeconds;
		
		if(timeDiffer >= SPIN_FREE_TIME)	//Free spin available. Only when the time diff is enough to another free spin.
		{
			_freeSpinFlag = true;
		}
		else
		{
			_freeSpinFlag = false;	
			_freeTimeLeft = SPIN_FREE_TIME - timeDiffer;
		}
		
		if(_freeSpinFlag)
		{
			_iconButtonLabel.text = "FREE";
		}
		else
		{
			_iconButtonLabel.text = GetTimeLeftString();
		}
	}
}
