// Stand-in for the Heyzap ads SDK for Unity. No ad network is here: calls are logged, no video
// is ever available and Show only logs.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void SetGdprConsent(bool isGdprConsentGiven)
        {
            Debug.Log("Heyzap: SetGdprConsent(" + isGdprConsentGiven + ")");
        }

        public static void Start(string publisherId, int options)
        {
            Debug.Log("Heyzap: Start(" + publisherId + "): no ad network here");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Debug.Log("Heyzap: interstitial Show: no ad here");
        }
    }

    public static class HZVideoAd
    {
        public static void Fetch()
        {
            Debug.Log("Heyzap: video Fetch; nothing loads here");
        }

        public static bool IsAvailable()
        {
            return false;
        }

        public static void Show()
        {
            Debug.Log("Heyzap: video Show: no ad here");
        }
    }
}
