/*
 * Shows one waiting-dialog instance from a prefab with a message. It records which event is
 * pending and removes the dialog after a timeout in seconds, or when HideWaitingWindow is called.
 * _waitEvent is -1 when nothing is pending, and the two query methods compare it with the public
 * constants.
 */
using UnityEngine;
using System;

public class WaitingWindow : MonoBehaviour {
	public const int WAITING_REQUEST_PRODUCT = 1;
	public const int WAITING_BUY_PRODUCT = 2;
	
	public GameObject waitingWindowPrefab;
	
	private static WaitingWindow _instance;
	
	private GameObject _window;
	private int _waitEvent;
	private int _timeout;
	private DateTime _startTime;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		_waitEvent = -1;
	}
	
	// Update is called once per frame
	void Update () {
		// Before any dialog is shown, _window is null, so the timeout check does nothing.
		if (System.DateTime.Now.Subtract(_startTime).TotalSeconds > _timeout) {
			if (_window) {
				GameObject.Destroy(_window);
				_window = null;
				_waitEvent = -1;
			}
		}
	}
	
	/// <summary>
	/// Null until Start has run on the scene's instance.
	/// </summary>
	public static WaitingWindow GetInstance() {
		return _instance;
	}
	
	public void DisplayWaitingWindow(string message, int waitEvent, int timeout) {
		//... delete the old window
		if (_window) {
			// Replacing a dialog discards the old one. Its wait event and timer are overwritten
			// below.
			GameObject.Destroy(_window);
		}
		//..create the new one
		_window = GameObject.Instantiate(waitingWindowPrefab) as GameObject;
		
		// The prefab must have a child named WaitingLabel that carries a UILabel.
		UILabel label = _window.transform.FindChild("WaitingLabel").GetComponent(typeof(UILabel)) as UILabel; 
		label.text = message;
		
		_waitEvent = waitEvent;
		// Seconds, compared against TotalSeconds in Update.
		_timeout = timeout;
		_startTime = System.DateTime.Now;
	}
	
	public void HideWaitingWindow() {
		if (_window) {
			GameObject.Destroy(_window);
			_window = null;
			_waitEvent = -1;
		}
	}
	
	public bool IsWaitingRequestProductInfo() {
		return _waitEvent == WAITING_REQUEST_PRODUCT;
	}
	
	public bool IsWaitingBuy() {
		return _waitEvent == WAITING_BUY_PRODUCT;
	}
}
