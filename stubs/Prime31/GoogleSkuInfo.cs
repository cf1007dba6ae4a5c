// Stand-in for Prime31's GoogleSkuInfo.
public class GoogleSkuInfo
{
	public string productId { get; set; }
	public string title { get; set; }
	public string price { get; set; }
}
