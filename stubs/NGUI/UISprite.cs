// Stand-in for NGUI's UISprite: holds the sprite name.
public class UISprite : UIWidget
{
	[UnityEngine.SerializeField] protected string mSpriteName;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; MarkAsChanged(); } }
}
