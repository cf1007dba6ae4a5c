/*
 * Returns the player to the main view when this object is clicked.
 */
using UnityEngine;

public class AboutBackButton:MonoBehaviour
{		
	void OnClick()
	{
		UIManager.GetInstance().ShowView(View.MAIN);
	}
}
