/*
 * On click, opens the device mail client with a new message that has no recipient and the subject
 * Purchase Issue.
 */
using UnityEngine;

public class JMEmailPurchaseIssueButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		Application.OpenURL("mailto:?subject=Purchase%20Issue");
	}
}
