// Stand-in for NGUI's UIPanel: holds its clip range (center x, y, size x, y).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] protected Vector4 mClipRange;
	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
}
