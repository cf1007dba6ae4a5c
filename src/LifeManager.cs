using UnityEngine;

public class LifeManager : MonoBehaviour
{
	public const int DEFAULT_MAX_LIVES = 5;
	public const int LIFE_RECOVER_TIME = 30 * 60;		//seconds to regain one life
	public const int FIRST_FAILLING_TIME = 60 * 60;		//no life lost in the first hour after the first launch
	public const string CURRENT_LIVES_RECORD = "CurrentLivesRecord";
	public const string MAX_LIVES_RECORD = "MaxLivesRecord";
	public const string LAST_LIFE_TIME_RECORD = "LastLifeTimeRecord";
	public const string FIRST_LAUNCH_TIME_RECORD = "FirstLaunchTimeRecord";
	public const string FIRST_FAILED_TRAINED_RECORD = "FirstFailedTrainedRecord";

	private static LifeManager _instance;
	private int _currentLives;
	private int _maxLives;
	private System.DateTime _lastLifeTime;
	private System.DateTime _firstLaunchTime;
	private double _timeLeft;

	public static LifeManager GetInstance()
	{
		return _instance;
	}

	public int CurrentLives
	{
		get
		{
			return _currentLives;
		}
	}

	public int MaxLives
	{
		get
		{
			return _maxLives;
		}
	}

	void Start()
	{
		_instance = this;

		_maxLives = PlayerPrefs.GetInt(MAX_LIVES_RECORD, DEFAULT_MAX_LIVES);
		_currentLives = PlayerPrefs.GetInt(CURRENT_LIVES_RECORD, _maxLives);

		string record = PlayerPrefs.GetString(LAST_LIFE_TIME_RECORD, string.Empty);
		if (record.Equals(string.Empty))
		{
			_lastLifeTime = System.DateTime.Now;
		}
		else
		{
			_lastLifeTime = System.DateTime.Parse(record);
		}

		record = PlayerPrefs.GetString(FIRST_LAUNCH_TIME_RECORD, string.Empty);
		if (record.Equals(string.Empty))
		{
			_firstLaunchTime = System.DateTime.Now;
			PlayerPrefs.SetString(FIRST_LAUNCH_TIME_RECORD, _firstLaunchTime.ToString());
			PlayerPrefs.Save();
		}
		else
		{
			_firstLaunchTime = System.DateTime.Parse(record);
		}

		UpdateLives();
	}

	void Update()
	{
		UpdateLives();
	}

	//regain one life for every LIFE_RECOVER_TIME passed since the last one
	private void UpdateLives()
	{
		if (_currentLives >= _maxLives)
		{
			_timeLeft = 0;
			return;
		}

		double timeDiffer = System.DateTime.Now.Subtract(_lastLifeTime).TotalSeconds;
		int n = (int)(timeDiffer / LIFE_RECOVER_TIME);
		if (n > 0)
		{
			_currentLives = System.Math.Min(_currentLives + n, _maxLives);
			_lastLifeTime = _lastLifeTime.AddSeconds(n * LIFE_RECOVER_TIME);
			timeDiffer -= n * LIFE_RECOVER_TIME;
			Flush();
		}
		_timeLeft = LIFE_RECOVER_TIME - timeDiffer;
	}

	private void Flush()
	{
		PlayerPrefs.SetInt(CURRENT_LIVES_RECORD, _currentLives);
		PlayerPrefs.SetInt(MAX_LIVES_RECORD, _maxLives);
		PlayerPrefs.SetString(LAST_LIFE_TIME_RECORD, _lastLifeTime.ToString());
		PlayerPrefs.Save();
	}

	public void UseLife()
	{
		UpdateLives();
		if (_currentLives >= _maxLives)
		{
			_lastLifeTime = System.DateTime.Now;
		}
		_currentLives--;
		Flush();
		UpdateLives();
	}

	public void AddLife()
	{
		AddLife(1);
	}

	public void AddLife(int n)
	{
		_currentLives += n;
		Flush();
	}

	public void RefillLives()
	{
		_currentLives = _maxLives;
		Flush();
	}

	public void ExpandMaxLivesTo(int n)
	{
		if (n > _maxLives)
		{
			_currentLives += n - _maxLives;
			_maxLives = n;
			Flush();
		}
	}

	public void SetMaxLivesTo(int n)
	{
		_maxLives = n;
		if (_currentLives > _maxLives)
		{
			_currentLives = _maxLives;
		}
		Flush();
	}

	public void NotifyStageFailed()
	{
		//the life spent on the stage is given back in the first hour
		if (IsFirstFailling())
		{
			AddLife();
		}
	}

	public bool IsFirstFailling()
	{
		return System.DateTime.Now.Subtract(_firstLaunchTime).TotalSeconds < FIRST_FAILLING_TIME;
	}

	public bool IsFirstFailedTrained()
	{
		return PlayerPrefs.GetInt(FIRST_FAILED_TRAINED_RECORD, 0) == 1;
	}

	public void SetFirstFailedTrained()
	{
		PlayerPrefs.SetInt(FIRST_FAILED_TRAINED_RECORD, 1);
		PlayerPrefs.Save();
	}

	//countdown to the next life, "FULL" when the lives are full
	public string GetTimeSinceLastGame()
	{
		if (_currentLives >= _maxLives)
		{
			return "FULL";
		}
		return GetTimeLeftString();
	}

	//countdown to the next life, "00:00" when the lives are full
	public string GetTimeSinceLastGameEx()
	{
		if (_currentLives >= _maxLives)
		{
			return "00:00";
		}
		return GetTimeLeftString();
	}

	private string GetTimeLeftString()
	{
		int minute = (int)(_timeLeft / 60);
		int seconds = (int)(_timeLeft % 60);
		return minute.ToString("00") + ":" + seconds.ToString("00");
	}
}
