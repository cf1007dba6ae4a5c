// Stand-in for NGUI's UIRoot: holds the manual (virtual screen) height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
