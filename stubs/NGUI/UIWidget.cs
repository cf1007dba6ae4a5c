// Stand-in for NGUI's UIWidget: base of the widgets; holds color, alpha and depth (nothing is drawn).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = new Color(1f, 1f, 1f, 1f);
	[SerializeField] protected int mDepth;

	public Color color { get { return mColor; } set { mColor = value; MarkAsChanged(); } }
	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
	public int depth { get { return mDepth; } set { mDepth = value; MarkAsChanged(); } }

	public void MarkAsChanged() { }
	public virtual void MakePixelPerfect() { }
}
