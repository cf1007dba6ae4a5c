/*
 * Keeps a static reference to the GameWindow whose Start ran last, so other code can reach it
 * through GetInstance.
 */
using System.Timers;
using UnityEngine;

public class GameWindow:MonoBehaviour
{
	static GameWindow _instance;
	
	//-----------------------------------------------------------------------
	// singleton
	private void Start()
	{
		_instance=this;
	}
	//-----------------------------------------------------------------------

	
	
	public static GameWindow GetInstance()
	{
		// Returns null until some GameWindow's Start has run.
		return _instance;
	}
	

	
	
	public void	DisplaySystemMenuPanel(bool flag)
	{
		if (flag)
		{
			
		}
		else
		{
			
		}
	}
}
