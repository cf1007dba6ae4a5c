/*
 * Registers itself as a shared instance on Start, caches its sprite and starts in the main-screen
 * state; callers reach it through GetInstance and call the map, main or game Show methods.
 */
using UnityEngine;

public class BackgroundPanel : MonoBehaviour
{

    private const int STATUS_MAIN = 1;
    private const int STATUS_GAME = 2;
    private const int STATUS_MAP = 3;

    private static BackgroundPanel _instance;

    private int status;
    private UISprite _sprite;
    
    
    private float mainBgAlpha = 1.0f;
    private float gameBgAlpha = 1.0f;
    private float mapBgAlpha = 1.0f;
    private float gameBgAlphaStep = 0.004f;

    // Use this for initialization
    void Start ()
    {
        _instance = this;
        
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        ShowMainBg();
        status = STATUS_MAIN;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    /// <summary>
    /// Returns null until Start has run on the panel.
    /// </summary>
    public static BackgroundPanel GetInstance()
    {
        return _instance;
    }

    public void ShowMapBg ()
    {
    }

    public void ShowMainBg ()
    {
    }

    public void ShowGameBg ()
    {
    }


}
