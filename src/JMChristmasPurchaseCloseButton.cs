/*
 * Click handler that plays the button sound, then closes the Christmas purchase window.
 */
using UnityEngine;

public class JMChristmasPurchaseCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseChristmasPurchaseWindow();
	}
}
