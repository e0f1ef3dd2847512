using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a banner and an interstitial on start, and shows them when the menu asks. The banner
/// stays hidden until ShowBanner_2.
/// </summary>
public class AdsManager : MonoBehaviour
{
    //INSTANCE
    private static AdsManager _Instance;
    //ACCESSORS
    public static AdsManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<AdsManager>();
            }

            return _Instance;
        }
    }
    [Header("Ad Unit Ids")]
    public string bannerId;
    public string interstitialId;
    public bool isBannerLoaded_2;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    void Start()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += BannerLoaded;
        bannerView.LoadAd(new AdRequest.Builder().Build());

        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void BannerLoaded(object sender, EventArgs args)
    {
        // A loaded banner shows itself, so it is hidden until the menu asks for it.
        bannerView.Hide();
        isBannerLoaded_2 = true;
    }

    public void ShowBanner_2()
    {
        bannerView.Show();
    }

    public void HideBanner_2()
    {
        bannerView.Hide();
    }

    public bool isInterstitailLoaded()
    {
        return interstitial.IsLoaded();
    }

    public void showAdmobInterstitial()
    {
        interstitial.Show();
    }
}
