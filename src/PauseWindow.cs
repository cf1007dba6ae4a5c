/*
 * Keeps at most one pause window alive: Show replaces any existing window with a fresh copy of the
 * prefab, and Hide destroys it.
 */
using UnityEngine;

public class PauseWindow : MonoBehaviour {
	
	public GameObject pauseWindowPrefab;
	private GameObject _currentWindow;
	
	private static PauseWindow _instance;

	// Use this for initialization
	void Start () {
		// GetInstance returns null until this Start has run.
		_instance = this;
	}
	
	public static PauseWindow GetInstance(){
		return _instance;
	}
	
	public void Show(){
		if(_currentWindow != null){
			GameObject.Destroy(_currentWindow);
			_currentWindow = null;
		}
		
		_currentWindow = GameObject.Instantiate(pauseWindowPrefab) as GameObject;
	}
	
	public void Hide(){
		if(_currentWindow != null){
			GameObject.Destroy(_currentWindow);
			_currentWindow = null;
		}
	}
}
