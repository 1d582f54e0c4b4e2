using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class admob : Singleton<admob>
{

    public static BannerView bannerView;


    private void Start()
    {
        RequestBanner();
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);

        // Show is called right after LoadAd, without waiting for the ad to finish loading.
        bannerView.Show();
    }

}
