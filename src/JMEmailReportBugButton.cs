using UnityEngine;

public class JMEmailReportBugButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnClick()
	{
	}
}
