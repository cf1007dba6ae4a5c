// Stand-in for Prime31's GooglePurchase.
public class GooglePurchase
{
	public string productId { get; set; }
	public override string ToString() { return "<GooglePurchase> productId: " + productId; }
}
