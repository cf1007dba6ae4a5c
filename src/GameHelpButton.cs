/*
 * Gives this object a click handler whose body runs no statements.
 */
using UnityEngine;

public class GameHelpButton:MonoBehaviour
{
	void OnClick()
	{
	}
}
