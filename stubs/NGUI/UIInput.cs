// Stand-in for NGUI's UIInput: holds the typed text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string text = "";
}
