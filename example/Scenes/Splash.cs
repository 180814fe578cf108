// Build index 0: the splash, with the ad ids (kept across scenes) and the loading script.
using UnityEngine;

public static partial class Scenes
{
    static void Splash()
    {
        Assets.AdsIds ads = Lay.Obj("AdsIds").AddComponent<Assets.AdsIds>();
        ads.UseAdmobBannerAtBottom = true;
        ads.UseAdmobRewardedVideo = true;
        Lay.Obj("loading").AddComponent<loading>();
    }
}
