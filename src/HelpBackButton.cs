/*
 * Button component whose click handler takes no action.
 */
using UnityEngine;

public class HelpBackButton : MonoBehaviour {

	void OnClick()
	{
	}
}
