/*
 * Click handler that plays the button sound and opens the Christmas purchase window; Start and
 * Update do nothing.
 */
using UnityEngine;

public class JMChristmasPurchaseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowChristmasPurchaseWindow();
	}

	private void Update()
	{
	}
}
