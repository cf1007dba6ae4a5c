/*
 * Starts a new game on click only if the user's Corns cover the boost panel's TotalPrice; it then
 * sets the new-game flag, switches to the game board and charges the price last.
 */
using UnityEngine;

public class NewGameButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region callback handle

    void OnClick()
    {
        if (UserManager.GetInstance().Corns < BoostPanel.GetInstance().TotalPrice)
        {
            MessageWindow.GetInstance().ShowWarning("Not enough coins. Click \"+\" to get more.");
            return;
        }

        UIManager.GetInstance().NewGameFlag = true;
        UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
        UserManager.GetInstance().UseCorns(BoostPanel.GetInstance().TotalPrice);
    }
    #endregion
}
