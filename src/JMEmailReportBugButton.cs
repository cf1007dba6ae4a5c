/*
 * On click, opens the device mail client with a new message that has no recipient and the subject
 * Report Bug.
 */
using UnityEngine;

public class JMEmailReportBugButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
		Application.OpenURL("mailto:?subject=Report%20Bug");
	}
}
