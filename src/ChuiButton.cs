/*
 * Toggles the engine's ChuiMode on click, only while game time is playing, and greys the button
 * background each frame while that mode is on. Turning the mode off has no cost check, while
 * turning it on requires the user's corns to be at least CHUI_COST_CORNS; otherwise a message is
 * shown and the mode stays off.
 */
using UnityEngine;

public class ChuiButton : MonoBehaviour
{
    private UIImageButton button;
    private UISlicedSprite sprite;

    // Use this for initialization
    void Start ()
    {
        button = GetComponent(typeof(UIImageButton)) as UIImageButton;
        sprite = transform.FindChild("Background").GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GameEngine.GetInstance().ChuiMode)
        {
            sprite.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
        }
        else
        {
            sprite.color = new Color(1, 1, 1, 1);
        }

    }

    void OnClick()
    {
        if (!GameEngine.GetInstance().GameTimePlaying())
        {
            Debug.Log("ChuiButton OnClick   but not playing");
            return;
        }

        if (GameEngine.GetInstance().ChuiMode)
        {
            GameEngine.GetInstance().ChuiMode = false;
        }
        else
        {

            if (UserManager.GetInstance().Corns < UserManager.GetInstance().CHUI_COST_CORNS)
            {
                MessageWindow.GetInstance().ShowMessage(string.Empty, "Not enough gold corns!!! get more???", 5);
                return;
            }


            // The sound plays only on the path that switches the mode on.
            MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_USE_CORNS, 100, 2);
            GameEngine.GetInstance().ChuiMode = true;
        }

    }
}
