// Stand-in for the game's ad manager over AdMob, Chartboost and AppLovin (ad services, not rebuilt):
// each call prints what it would show.
using UnityEngine;

public class SampleAd : MonoBehaviour
{
    public int randNum;
    public BannerView bannerView;

    public void chartboostAdsWithAdMob() => print("Chartboost and AdMob interstitials cached");

    public void RequestBanner()
    {
        bannerView = new BannerView();
        bannerView.Show();
    }

    public void ShowAds(int network) => print("Interstitial ad shown (network " + network + ")");

    public void appLovinAd() => print("AppLovin interstitial ad shown");
}

/// <summary>
/// The AdMob banner.
/// </summary>
public class BannerView
{
    public void Show() => MonoBehaviour.print("Banner ad shown");

    public void Hide() => MonoBehaviour.print("Banner ad hidden");
}
