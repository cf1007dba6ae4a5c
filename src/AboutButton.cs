/*
 * Click handler that asks the UI manager to show the about view.
 */
using UnityEngine;

public class AboutButton : MonoBehaviour {

	private static int _score = 1000;

	void OnClick()
	{
		UIManager.GetInstance().ShowView(UIManager.VIEW_ID_ABOUT);

	}
}
