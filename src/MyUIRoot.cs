/*
 * Fits the UI camera to the screen and places and scales the GameEngine object to match, exposing
 * the single instance and layout values to other scripts. Start stores the instance, finds the
 * UIRoot, its child named "Camera" and the scene object "GameEngine", then runs
 * SetAutoScreenParams. That call sets manualHeight to Screen.height before PixelDist is computed.
 * GetInstance returns null until Start has run.
 */
using UnityEngine;

public class MyUIRoot : MonoBehaviour {
	
	public Camera _ui3DCamera;

	private UIRoot _uiRoot;
	private UIRoot _ui3DRoot;
	private Camera _uiCamera;
	private UIPanel _fixViewPanel;
	
	private GameObject gameEngine;
	
	private float gameEngineScale = 0.96f;
	
	private float pixelDist;
	
	const float GAME_ENGINE_X = -624;
	
	private static MyUIRoot _instance;
	
	public float PixelDist{
		get{
			return pixelDist;
		}
	}
	
	public static MyUIRoot GetInstance(){
		return _instance;
	}
	
	public int GetMagicHeight(){
		// Height beyond a 640x960 layout, in design units, halved; e.g. 1080x2340 gives
		// 2340*640/1080=1386 (integer division), minus 960 is 426, minus 85 with an ad is 341,
		// minus 20 is 321, so 160.
		int deltaHeight = (Screen.height * 640) / Screen.width - 960;
		
		if(AdBannerManager.WillDisplayAD()){
			deltaHeight -= 85;
		}
		deltaHeight -= 20;
		
		if(deltaHeight <= 0){
			deltaHeight = 0;
		}
		return deltaHeight/2;
	}
	
	public void ResetGameEnginePos(){
		SetAutoScreenParams();
	}

	// Use this for initialization
	void Start () {
		_instance = this;
		
		_uiRoot = GetComponent(typeof(UIRoot)) as UIRoot;
		_uiCamera = _uiRoot.transform.FindChild("Camera").GetComponent(typeof(Camera)) as Camera;
		
		gameEngine = GameObject.Find("GameEngine").gameObject;
		
		ResetGameEnginePos();
		
		// With manualHeight equal to Screen.height, a 960-pixel screen gives 2/960.
		pixelDist = 2.0f / _uiRoot.manualHeight;
	}
	
	void SetAutoScreenParams(){
		_uiRoot.manualHeight = Screen.height;
		
		float min_Width = 640f;
		float min_Height = 960f;
		
		float sizeParam1 = min_Width / Screen.width;//以宽度适配后比例  
		float sizeParam2 = min_Height / Screen.height;//以高度适配后比例  
		
		// The larger ratio wins; e.g. 1080x2340 gives 0.593 against 0.410.
		if(sizeParam1 > sizeParam2){
			_uiCamera.orthographicSize = sizeParam1;
		}
		else{
			_uiCamera.orthographicSize = sizeParam2;
		}
		
		gameEngine.transform.localScale = new Vector3(2 * gameEngineScale / _uiRoot.manualHeight, 2 * gameEngineScale / _uiRoot.manualHeight, 2 * gameEngineScale / _uiRoot.manualHeight);
		
		// With a banner the engine sits higher (-675 instead of -760).
		if(AdBannerManager.WillDisplayAD ()){
			gameEngine.transform.localPosition = new Vector3(GAME_ENGINE_X / _uiRoot.manualHeight, -675f / _uiRoot.manualHeight, gameEngine.transform.localPosition.z);
		}
		else{
			gameEngine.transform.localPosition = new Vector3(GAME_ENGINE_X / _uiRoot.manualHeight, -760f / _uiRoot.manualHeight, gameEngine.transform.localPosition.z);
		}
	}
	
	public float UICameraSize(){
		return _uiCamera.orthographicSize;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
