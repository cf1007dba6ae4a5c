/*
 * Controls the main screen's overlays: the stage view slides in from the left and out to the right
 * with iTween, and the stage pass view jumps between the centre and an off-screen spot. A black
 * background dims the screen behind them. Start captures the top and bottom groups' positions
 * before ResetPos offsets them. The show flags change when each call starts, not when a tween
 * ends.
 */
using UnityEngine;

public class MainView : MonoBehaviour
{
    /// <summary>
    /// Horizontal distance the stage view slides from and to.
    /// </summary>
    private const int HIDE_OFFSET_X = 800;

	private static MainView _instance = null;

	public UISprite blackBg;
	public GameObject stageViewObj;
	public GameObject stagePassObj;
    public GameObject topObjs;
    public GameObject bottomObjs;

    private Vector3 origPosTop;
    private Vector3 origPosBottom;

	private bool stageViewShow = false;
	private bool stagePassShow = false;
    //stage view tween time
    private float tweenTime = 66.0f / 100.0f;

    #region getter && setter

    public static MainView GetInstance()
    {
        return _instance;
    }
    #endregion

    void Start()
    {
        _instance = this;

		HideBlackBg ();

        origPosTop = topObjs.transform.localPosition;
        origPosBottom = bottomObjs.transform.localPosition;
        ResetPos();
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void ResetPos()
    {
        // Offsets from the stored originals rather than current positions, so repeated calls do
        // not accumulate; the top group moves up and the bottom group down by GetMagicHeight.
        topObjs.transform.localPosition = new Vector3(topObjs.transform.localPosition.x,
                                                    origPosTop.y + MyUIRoot.GetInstance().GetMagicHeight(),
                                                    topObjs.transform.localPosition.z);

        bottomObjs.transform.localPosition = new Vector3(bottomObjs.transform.localPosition.x,
                                                       origPosBottom.y - MyUIRoot.GetInstance().GetMagicHeight(),
                                                       bottomObjs.transform.localPosition.z);
    }

    public void ShowStageView()
    {
        stageViewShow = true;

		PlayGameButton.GetInstance().ResetHeartBullet();

		ShowBlackBg(0.6f);
		PlayGameButton.GetInstance().LifeHeartFlying = false;
        JMBoosterPanel.GetInstance().UpdateAllBoosterStatus();
        // Placed at -800 first so each show starts from the same off-screen spot on the left,
        // whatever the previous position.
        stageViewObj.transform.localPosition = new Vector3(-HIDE_OFFSET_X, 0,
                                                             stageViewObj.transform.localPosition.z);
		
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position",  new Vector3(0, 0, stageViewObj.transform.localPosition.z),
            "time",     tweenTime,
            "islocal",   true,
            "onComplete", "ShowStageViewTweenComplete",
            "onCompleteTarget", gameObject));

    }

    void ShowStageViewTweenComplete()
    {
    }

    public void HideStageView()
    {
        stageViewShow = false;

        // The background hides immediately, while the view is still sliding out.
        HideBlackBg();
        
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position",  new Vector3(HIDE_OFFSET_X, 0, stageViewObj.transform.localPosition.z),
          "time",     tweenTime,
          "islocal",   true,
        "onComplete","HideStageViewTweenComplete",
        "onCompleteTarget", gameObject));
    }

    void HideStageViewTweenComplete()
    {
        // After sliding to x 800, the view is parked further off-screen at (1136, -1136).
        stageViewObj.transform.localPosition = new Vector3(1136, -1136, stageViewObj.transform.localPosition.z);
    }

    public bool IsStageViewShow()
    {
        return stageViewShow;
    }

    public void ShowStagePassView()
    {
        stagePassShow = true;
        // No tween here: the pass view appears and disappears instantly.
        stagePassObj.transform.localPosition = new Vector3(0 , 0,
                                                        stagePassObj.transform.localPosition.z);
    }

    public void HideStagePassView()
    {
        stagePassShow = false;
        stagePassObj.transform.localPosition = new Vector3(-1136 , -1136,
                                                        stagePassObj.transform.localPosition.z);
    }

    public bool IsStagePassViewShow()
    {
        return stagePassShow;
    }
	
	/// <summary>
	/// Activates the dim layer and sets its opacity; ShowStageView passes 0.6.
	/// </summary>
	public void ShowBlackBg(float a)
	{
		blackBg.gameObject.active = true;
		blackBg.alpha = a;
	}
	
	public void HideBlackBg()
	{
		blackBg.gameObject.active = false;
	}
}
