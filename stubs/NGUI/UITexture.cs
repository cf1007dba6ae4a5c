// Stand-in for NGUI's UITexture: holds its material.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] protected Material mMaterial;
	public Material material { get { return mMaterial; } set { mMaterial = value; MarkAsChanged(); } }
}
