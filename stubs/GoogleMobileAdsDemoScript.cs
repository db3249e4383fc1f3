// Stand-in for the Google Mobile Ads demo script: a banner and an interstitial that print a line when they appear.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool bannerLoaded, bannerShown, interstitialLoaded;

    public void RequestBanner() { bannerLoaded = true; }

    public void ShowBanner()
    {
        if (!bannerLoaded || bannerShown) return;
        bannerShown = true;
        Debug.Log("[AdMob] banner shown");
    }

    public void HideBanner()
    {
        if (!bannerShown) return;
        bannerShown = false;
        Debug.Log("[AdMob] banner hidden");
    }

    public void RequestInterstitial() { interstitialLoaded = true; }

    public void ShowInterstitial()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        Debug.Log("[AdMob] interstitial shown");
    }
}
