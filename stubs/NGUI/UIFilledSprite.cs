// Stand-in for NGUI's UIFilledSprite: holds the fill amount (0..1).
public class UIFilledSprite : UISprite
{
	[UnityEngine.SerializeField] protected float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = System.Math.Max(0f, System.Math.Min(1f, value)); MarkAsChanged(); } }
}
