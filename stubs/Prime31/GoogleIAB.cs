// Stand-in for Prime31's GoogleIAB (Android in-app billing): billing answers unpaid; only a test may complete a purchase.
using System.Collections.Generic;

public class GoogleIAB
{
	static HashSet<string> owned = new HashSet<string>();

	public static void init(string publicKey)
	{
		GoogleIABManager.BillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		// the stand-in knows no product details
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in skus)
			if (owned.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
		GoogleIABManager.QueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku)
	{
		GoogleIABManager.PurchaseFailed("purchase of " + sku + " not paid");
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku)) GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku });
		else GoogleIABManager.ConsumeFailed(sku + " is not owned");
	}

	// For tests only: the store reports a paid purchase of sku. Nothing in the game or the host calls it.
	public static void TestCompletePurchase(string sku)
	{
		owned.Add(sku);
		GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
	}
}
