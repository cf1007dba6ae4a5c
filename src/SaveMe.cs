using UnityEngine;

public class SaveMe : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
        // With fewer than one corn, the dialog is swapped for the in-game purchase prompt,
        // returning without deducting, resuming or reinitialising.
        if (UserManager.GetInstance().Corns < 1) {
            MessageWindow.GetInstance().CloseDialog();
            MessageWindow.GetInstance().ShowMessage(string.Empty, "Not enough lives!!! get more???", MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
            return;
        }

		//..deduct money
		UserManager.GetInstance().UseCorns(1);
		//..message window will auto close
		MessageWindow.GetInstance().CloseDialog();
		//..game resume
		GameEngine.GetInstance().GameResume();
		//..renit this level
		GameEngine.GetInstance().GameReinit();
	}
}
