/*
 * Receives the billing plugin's events and turns them into game actions. When billing is
 * supported, it queries the seven pack products. A successful purchase credits the matching pack
 * through GameEngine.PurchaseCorns and then consumes the product; a failed purchase is reported to
 * the same method with "FAIL". The other events are only logged. Handlers stay attached only while
 * the component is enabled.
 */
using System;
using UnityEngine;

/// <summary>
/// Handles the events of the native Android in-app billing plugin
/// </summary>
public class MyGoogleIABEventListener : MonoBehaviour
{

    /// <summary>
    /// Unity alternates OnEnable and OnDisable, so each handler is attached once per enabled
    /// period.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    /// <summary>
    /// The manager's events are static, so handlers left attached would keep calling into this
    /// component after it is disabled or destroyed.
    /// </summary>
    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        Debug.Log(GetType().ToString() + "billingSupportedEvent");
		// These ids match the ones IAPConnection buys; sku details come back only for ids listed
		// here.
		string[] skus = new string[]{"fb_dpack1","fb_dpack2","fb_dpack3","fb_dpack4","fb_dpack5","fb_dpack6","fb_dpackl"};

		GoogleIAB.queryInventory(skus);
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Only logs: purchases already owned that appear here are neither credited nor consumed by
    /// this handler.
    /// </summary>
    void queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        Debug.Log(GetType().ToString() + string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        for (int i = 0; i < skus.Count; ++i)
        {
            Debug.Log(GetType().ToString() + " sku[" + i + "].productId=" + skus[i].productId);
            Debug.Log(GetType().ToString() + " sku[" + i + "].title=" + skus[i].title);
            Debug.Log(GetType().ToString() + " sku[" + i + "].price=" + skus[i].price);
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "queryInventoryFailedEvent: " + error);
    }

    /// <summary>
    /// Logs the raw purchase data and signature; crediting happens only in purchaseSucceededEvent.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log(GetType().ToString() + "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType().ToString() + "purchaseSucceededEvent: " + purchase);

        // Each product id maps to one pack name, for example "fb_dpackl" gives "LPack". An id that
        // matches none of these branches credits nothing and is not consumed. Consuming after
        // crediting lets the same pack be bought again.
        if (purchase.productId.Equals("fb_dpack1"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack1");
			GoogleIAB.consumeProduct("fb_dpack1");
        }
        if (purchase.productId.Equals("fb_dpack2"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack2");
			GoogleIAB.consumeProduct("fb_dpack2");
        }
        if (purchase.productId.Equals("fb_dpack3"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack3");
			GoogleIAB.consumeProduct("fb_dpack3");
        }
        if (purchase.productId.Equals("fb_dpack4"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack4");
			GoogleIAB.consumeProduct("fb_dpack4");
        }
        if (purchase.productId.Equals("fb_dpack5"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack5");
			GoogleIAB.consumeProduct("fb_dpack5");
        }
        if (purchase.productId.Equals("fb_dpack6"))
        {
            GameEngine.GetInstance().PurchaseCorns("dPack6");
			GoogleIAB.consumeProduct("fb_dpack6");
        }
        if (purchase.productId.Equals("fb_dpackl"))
        {
            GameEngine.GetInstance().PurchaseCorns("LPack");
			GoogleIAB.consumeProduct("fb_dpackl");
        }
    }

    void purchaseFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "purchaseFailedEvent: " + error);
        GameEngine.GetInstance().PurchaseCorns("FAIL");
    }

    /// <summary>
    /// Consumption results are only logged; a product whose consume fails stays owned.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType().ToString() + "consumePurchaseSucceededEvent: " + purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "consumePurchaseFailedEvent: " + error);
    }
}
