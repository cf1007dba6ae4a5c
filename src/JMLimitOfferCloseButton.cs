using UnityEngine;

public class JMLimitOfferCloseButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseLimitOfferWindow();
	}
}
