using UnityEngine;

public class PurchaseLifeClose : MonoBehaviour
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
        MusicManager.GetInstance().PlayButtonClickSound();
        // This button only plays the sound; closing is left to MessageWindow.
        MessageWindow.GetInstance().PurchaseLifeClose();
	}
	#endregion
}
