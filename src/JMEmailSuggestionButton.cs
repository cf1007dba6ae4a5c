/*
 * On click, opens the device mail client with a new message that has no recipient and the subject
 * Suggestion.
 */
using UnityEngine;

public class JMEmailSuggestionButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		Application.OpenURL("mailto:?subject=Suggestion");
	}
}
