/*
 * Keeps one object alive across scenes that starts the AdMob, Heyzap and Unity Ads SDKs and offers
 * methods to show their ads through the static Instance. Start forces timeScale to 1, then
 * schedules ad setup at 0.1 s and loading of the next scene at 0.2 s, so setup runs first. Many
 * methods do nothing when the RemoveAds PlayerPrefs value is non-zero. The AdMob interstitial
 * created during setup is reused by every later request and show call.
 */
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace Assets
{
    public class AdsIds : MonoBehaviour
    {
        public string UnityAdsId;
        public string AdmobAppId;
        public string AdmobBannerId;
        public string AdmobInterstitialId;
        public string AdmobRewardedVideoId;
        public string HeyzapAdsId;
        public bool UseAdmobBannerAtTop, UseAdmobBannerAtBottom, UseAdmobRewardedVideo;

        private BannerView bannerView;
        private InterstitialAd interstitialAd;
        private RewardBasedVideoAd rewardBasedVideoAd;

        const string ZoneId = "rewardedVideo";

        /// <summary>
        /// Assigned in Awake; if a second copy ever awakes it replaces the reference, since nothing
        /// here checks for an existing one.
        /// </summary>
        public static AdsIds Instance;

        void Awake()
        {
            Instance = this;
            // Keeps this object and its ad state alive through the scene change that Start
            // schedules.
            DontDestroyOnLoad(gameObject);
        }
        void Start()
        {
            // Invoke counts scaled time, so a timeScale of 0 left from elsewhere would keep both
            // delayed calls below from ever firing.
            Time.timeScale = 1;
            Invoke("InitializeAdsAtStart", .1f);
            Invoke("LoadNewScene", .2f);
        }
        void LoadNewScene()
        {
            // Loads the scene after the current one in build order, for example index 0 leads to
            // index 1.
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        }
        private void InitializeAdsAtStart()
        {
            HeyzapAds.SetGdprConsent(true);
            MobileAds.Initialize(AdmobAppId);
            if (UseAdmobBannerAtTop)
            {
                // Both banner flags write the same bannerView field, so with both set only the
                // bottom banner stays reachable by HideBanner and ShowBanner.
                InitialzeAdmobSmartBannerAtTop();
            }
            if (UseAdmobBannerAtBottom)
            {
                InitialzeAdmobSmartBannerAtBottom();
            }
            if (UseAdmobRewardedVideo)
            {
                InitializeAdmobRewardedVideo();
            }
            InitializeAdmobInterstitial();
            InitializeHeyzap();
            FetchHeyzapVideoAds();
            // Requests again only when the interstitial is not yet loaded; it relies on
            // InitializeAdmobInterstitial above having created the object.
            LoadAndRequestInterstitial();
            InitializeUnityAd();
        }
        public void InitialzeAdmobSmartBannerAtBottom()
        {
            // GetInt returns 0 for a missing key, so ads stay on until something stores a non-zero
            // RemoveAds value.
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
                AdRequest request = new AdRequest.Builder().Build();
                bannerView.LoadAd(request);
            }
        }
        public void InitialzeAdmobSmartBannerAtTop()
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Top);
                AdRequest request = new AdRequest.Builder().Build();
                bannerView.LoadAd(request);
            }
        }
        public void InitializeAdmobInterstitial()
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                interstitialAd = new InterstitialAd(AdmobInterstitialId);
                LoadAndRequestInterstitial();
            }
        }
        public void LoadAndRequestInterstitial()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                if (!interstitialAd.IsLoaded())
                {
                    AdRequest request = new AdRequest.Builder().Build();
                    interstitialAd.LoadAd(request);
                }
            }

        }

        public void InitializeAdmobRewardedVideo()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                rewardBasedVideoAd = RewardBasedVideoAd.Instance;
                AdRequest request = new AdRequest.Builder().Build();
                rewardBasedVideoAd.LoadAd(request, AdmobRewardedVideoId);
            }
        }
        public void InitializeUnityAd()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                if (!Advertisement.isInitialized)
                {
                    Advertisement.Initialize(UnityAdsId);
                }
            }

        }
        public void ShowAdmobInterstitial()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                // Requests first so a missing ad is at least on its way; if nothing is loaded yet
                // the show is skipped, and the request after it readies one for the next call.
                LoadAndRequestInterstitial();
                if (interstitialAd.IsLoaded())
                {
                    interstitialAd.Show();
                }
                LoadAndRequestInterstitial();
            }
        }
        public void ShowRewardedVideoAdmob()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                if (rewardBasedVideoAd.IsLoaded())
                {
                    rewardBasedVideoAd.Show();
                }
            }
        }

        public void ShowUnityAd()
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
            }
        }
        public void UnityRewardedvideo()
        {
            if (Advertisement.IsReady(ZoneId))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show(ZoneId, options);
            }
        }
        void HandleShowResult(ShowResult result)
        {
        }
        public void HideBanner()
        {
            bannerView.Hide();
        }
        public void ShowBanner()
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                bannerView.Show();
            }
        }
        public void InitializeHeyzap()
        {
            HeyzapAds.Start(HeyzapAdsId, HeyzapAds.FLAG_NO_OPTIONS);
        }
        public void ShowHeyzapInterstitial()
        {
            HZInterstitialAd.Show();
        }
        public void FetchHeyzapVideoAds()
        {
            HZVideoAd.Fetch();
        }
        public void ShowHeyzapVideoAd()
        {
            // Fetching after every attempt, shown or not, keeps a video queued for the next call.
            if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            FetchHeyzapVideoAds();
        }

        /// <summary>
        /// Add this funciotn where you want to show video ad on pause button and loose exit or menu button
        /// </summary>
        public void PauseButtonAndExitNoButtonAd()
        {
            // Unity Ads is tried first and the Admob interstitial is the fallback; neither shows once
            // ads are removed.
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                // This branch is also taken when ads are removed; ShowAdmobInterstitial then does
                // nothing because it checks RemoveAds itself.
                ShowAdmobInterstitial();
            }
            LoadAndRequestInterstitial();
            FetchHeyzapVideoAds();
        }
        /// <summary>
        /// Add this funciotn where you want to show video ad on Level compelte and Level Failed screen
        /// </summary>
        public void LevelCompleteAndFailedAds()
        {
            // AdsTime alternates between 0 and 1 across calls and reads 0 when unset; any other
            // stored value matches no case, so nothing shows and only the final interstitial
            // request runs.
            switch (PlayerPrefs.GetInt("AdsTime"))
            {
                case (0):
                    if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        // Example: on the first call AdsTime is 0, this fallback may request and
                        // show the interstitial, and AdsTime becomes 1 for the next call.
                        ShowAdmobInterstitial();
                    }
                    PlayerPrefs.SetInt("AdsTime", 1);
                    break;
                case (1):
                    // Unlike case 0, the AdMob fallback below shows only an interstitial that is
                    // already loaded, without requesting one first.
                    if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && interstitialAd.IsLoaded()) { interstitialAd.Show(); }
                    PlayerPrefs.SetInt("AdsTime", 0);
                    break;
            }
            // Requests a fresh interstitial after either case so one is ready for the next call.
            LoadAndRequestInterstitial();
        }
    }
}
