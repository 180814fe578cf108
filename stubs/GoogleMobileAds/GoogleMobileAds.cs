// Stand-in for the Google Mobile Ads (AdMob) Unity plugin, GoogleMobileAds.Api. No ad network
// is here: requests are logged, nothing ever loads (IsLoaded is false) and Show only logs.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("AdMob: Initialize(" + appId + "): no ad network here");
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        string adUnitId;
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        /// <summary>
        /// In the plugin the loaded banner appears; here none does.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner " + adUnitId + " at " + position + " requested; nothing loads here");
        }

        public void Show()
        {
            Debug.Log("AdMob: banner " + adUnitId + " Show: no ad here");
        }

        public void Hide()
        {
            Debug.Log("AdMob: banner " + adUnitId + " Hide");
        }
    }

    public class InterstitialAd
    {
        string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: interstitial " + adUnitId + " requested; nothing loads here");
        }

        /// <summary>
        /// Always false here; in the plugin it turns true once LoadAd has fetched an ad.
        /// </summary>
        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
            Debug.Log("AdMob: interstitial " + adUnitId + " Show: no ad here");
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("AdMob: rewarded video " + adUnitId + " requested; nothing loads here");
        }

        /// <summary>
        /// Likewise false here, where the plugin turns true after a rewarded video loads.
        /// </summary>
        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
            Debug.Log("AdMob: rewarded video Show: no ad here");
        }
    }
}
