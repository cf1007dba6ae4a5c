/*
 * Turns a click into opening one app's link: SetAppID stores one of the APP_ID constants, and
 * OnClick maps that id to a URL held in Env and passes it to Application.OpenURL.
 */
using UnityEngine;

public class AdsAppClick : MonoBehaviour {
	
	private int appid;
	
	public const int APP_ID_POP_STONE = 1;
	
	public const int APP_ID_POP_STAR = 2;
	
	public const int APP_ID_GALACTIC_GEM = 3;
	
	public const int APP_ID_SUPER_JEWEL_QUEST = 4;
	
	public const int APP_ID_JEWELSQUEST = 5;
	
	public const int APP_ID_HEX_MAZE = 6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void SetAppID(int id)
	{
		appid = id;
	}
	
	void OnClick()
	{
		// Ids outside 1 to 6 match no case, so the click does nothing; this includes the default 0
		// left when SetAppID was never called.
		switch(appid)
		{
		case APP_ID_POP_STONE:
			Application.OpenURL (Env.APP_POP_STONE);
			break;
		case APP_ID_POP_STAR:
			Application.OpenURL (Env.APP_POP_STAR);
			break;
		case APP_ID_GALACTIC_GEM:
			Application.OpenURL (Env.APP_GALACTIC_GEM);
			break;
		case APP_ID_SUPER_JEWEL_QUEST:
			Application.OpenURL (Env.APP_SUPER_JEWEL_QUEST);
			break;
		case APP_ID_JEWELSQUEST:
			Application.OpenURL (Env.APP_JEWELSQUEST);
			break;
		case APP_ID_HEX_MAZE:
			Application.OpenURL (Env.APP_HEX_MAZE);
			break;
		}
	}
}
