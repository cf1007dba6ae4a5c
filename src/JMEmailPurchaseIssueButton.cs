using UnityEngine;

public class JMEmailPurchaseIssueButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
	}
}
