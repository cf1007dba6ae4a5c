// Stand-in for NGUI's UILabel: holds text, font and line limit.
public class UILabel : UIWidget
{
	[UnityEngine.SerializeField] protected string mText = "";
	public UIFont font;
	public int maxLineCount;
	public string text { get { return mText; } set { mText = value ?? ""; MarkAsChanged(); } }
}
