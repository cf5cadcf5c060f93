// Stand-ins for the ConsoliAds and MoPub ad services and the IAP billing plug-in. They show no ads
// and take no payments; they record what the game asks for. The billing stand-in never reports a
// purchase: only a test's own call invokes onPurchaseSuccessfullEvent.
using System;
using UnityEngine;

public class ConsoliAds
{
    public const string _RemoveAdPrefs = "removeads";
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public bool bannerShown, interstitialShown;

    public void ShowBanner(int scene)
    {
        bannerShown = true;
        Debug.Log("Ads stand-in: banner asked for, none shown");
    }

    public void ShowInterstitial(int scene)
    {
        interstitialShown = true;
        Debug.Log("Ads stand-in: interstitial asked for, none shown");
    }
}

public static class MoPubAds
{
    // The same stored value that the menu reads under ConsoliAds' name.
    public const string _RemoveAdString = ConsoliAds._RemoveAdPrefs;

    public static void destroyBanner() => ConsoliAds.Instance.bannerShown = false;
}

public static class IAPPlugin
{
    public static Action<string> onPurchaseSuccessfullEvent;
}
