/*
 * Wraps store purchases in one lazily created shared instance. Each Buy method consumes its
 * product id and then starts a purchase through the GoogleIAB plugin. The outcome comes back
 * asynchronously through GoogleIABManager events, which MyGoogleIABEventListener handles to credit
 * the pack. The URL and source-app getters return empty strings, and NetworkActive returns true.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IAPConnection
{
    private const int IAP_CONNECTION_TIME_OUT = 60;

    /// <summary>
    /// "__Internal" binds these to native code linked into the app binary, as used for iOS plugins.
    /// </summary>
    [DllImport("__Internal")]
	private static extern bool CanPurchase();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack1();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack2();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack3();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack4();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack5();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack6();

    [DllImport("__Internal")]
    private static extern void BuyLimitPack();

    [DllImport("__Internal")]
    private static extern void RestorePurchase();

    [DllImport("__Internal")]
    private static extern string GetFacebookURL();

    [DllImport("__Internal")]
    private static extern string GetFacebookSourceApp();

    private bool _purchasing = false;
    private static IAPConnection _instance;

    private IAPConnection() { }

    public static IAPConnection GetInstance()
    {
        if (_instance == null)
        {
            _instance = new IAPConnection();
        }

        return _instance;
    }

    public string GetFURL()
    {
        return string.Empty;
    }

    public string GetFSourceApp()
    {
        return string.Empty;
    }

    public void ReadProductInfo()
    {
    }

    public bool NetworkActive()
    {
        return true;
    }

    public void BuyDiamondPackage1()
    {
		// Consuming first lets a product still owned from an earlier purchase be bought again.
		// Both requests are issued back to back, and their results arrive as separate events.
		GoogleIAB.consumeProduct("fb_dpack1");
        GoogleIAB.purchaseProduct("fb_dpack1");
    }

    public void BuyDiamondPackage2()
    {
		GoogleIAB.consumeProduct("fb_dpack2");
        GoogleIAB.purchaseProduct("fb_dpack2");
    }

    public void BuyDiamondPackage3()
    {
		GoogleIAB.consumeProduct("fb_dpack3");
        GoogleIAB.purchaseProduct("fb_dpack3");
    }

    public void BuyDiamondPackage4()
    {
		GoogleIAB.consumeProduct("fb_dpack4");
        GoogleIAB.purchaseProduct("fb_dpack4");
    }

    public void BuyDiamondPackage5()
    {
		GoogleIAB.consumeProduct("fb_dpack5");
        GoogleIAB.purchaseProduct("fb_dpack5");
    }

    public void BuyDiamondPackage6()
    {
		GoogleIAB.consumeProduct("fb_dpack6");
        GoogleIAB.purchaseProduct("fb_dpack6");
    }

    public void BuyLimitPackage()
    {
		GoogleIAB.consumeProduct("fb_dpackl");
        GoogleIAB.purchaseProduct("fb_dpackl");
    }

    public void RestorePurchaseEx()
    {
    }

    /// <summary>
    /// The class only stores this flag; callers set it and read it back.
    /// </summary>
    public bool Purchasing
    {
        set { _purchasing = value; }

        get { return _purchasing; }
    }
};
