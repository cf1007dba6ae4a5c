using UnityEngine;

public class GameOverPlayAgainButton : MonoBehaviour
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
        // The dialog closes before the switch, so it does not stay over the game board.
        MessageWindow.GetInstance().CloseDialog();
        UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);

    }

}
