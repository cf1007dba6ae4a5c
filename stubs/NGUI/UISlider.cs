// Stand-in for NGUI's UISlider: holds the value (0..1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = System.Math.Max(0f, System.Math.Min(1f, value)); } }
	public void ForceUpdate() { }
}
