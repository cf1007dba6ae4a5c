/*
 * A button script whose click handler performs no action.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour
{
	#region callback handle
	void OnClick()
	{
	}
	#endregion
}
