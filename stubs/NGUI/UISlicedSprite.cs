// Stand-in for NGUI's UISlicedSprite.
public class UISlicedSprite : UISprite { }
