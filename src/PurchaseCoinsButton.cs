using UnityEngine;

public class PurchaseCoinsButton : MonoBehaviour
{
    private UISprite _targetSprite;

    // Use this for initialization
    void Start()
    {

    }

	// Update is called once per frame
	void Update()
    {

    }

    void OnClick()
    {
        MusicManager.GetInstance().PlayButtonClickSound();
        // The click sound plays first; MessageWindow then opens the diamond purchase.
        MessageWindow.GetInstance().PurchaseDiamonds();
    }
}
