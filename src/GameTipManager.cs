/*
 * Lazily created singleton that returns a trimmed random tip from the language table.
 */
using UnityEngine;

public class GameTipManager
{
	private GameTipManager ()
	{
	}
	
	private static GameTipManager _instance;
	
	public static GameTipManager GetInstance ()
	{
		if (null == _instance) {
			_instance = new GameTipManager ();
		}
		return _instance;
	}
	
	public string GetRandomTip ()
	{
		// The int overload excludes the maximum, so ids 60 to 88 are possible.
		int r = Random.Range (60, 89);
		return LangManager.GetInstance ().GetString(r).Trim();
	}
}
