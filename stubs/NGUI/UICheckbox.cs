// Stand-in for NGUI's UICheckbox: holds the checked state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	[SerializeField] protected bool mChecked = true;
	public bool isChecked { get { return mChecked; } set { mChecked = value; } }
}
