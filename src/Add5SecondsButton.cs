/*
 * Spends the timer-bonus cost in corns to add five seconds to the running game, or shows a prompt
 * instead when the balance falls short.
 */
using UnityEngine;

public class Add5SecondsButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    void OnClick()
    {
        if (UserManager.GetInstance().Corns < UserManager.GetInstance().TIMEPLUS_COST_CORNS)
        {
            // Any open dialog is closed first so the prompt replaces it rather than stacking on
            // it.
            MessageWindow.GetInstance().CloseDialog();
            MessageWindow.GetInstance().ShowMessage(string.Empty, "Not enough lives!!! get more???", 5);
            return;
        }

        UserManager.GetInstance().UseCorns(UserManager.GetInstance().TIMEPLUS_COST_CORNS);
        GameEngine.GetInstance().AddTime(5.0f);
    }

}
