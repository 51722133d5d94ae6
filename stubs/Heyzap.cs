// Stand-in for the Heyzap ads SDK: no ad network. A fetch makes an ad ready; showing a ready ad
// calls the listener with "show" and then "hide" (the ad closes at once) and uses it up; a rewarded
// ad reports "incentivized_result_complete" before it hides. With none ready, a show does nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void start(string publisherId, int options) => Debug.Log("Heyzap started for " + publisherId);
        public static void ShowMediationTestSuite() => Debug.Log("Heyzap mediation test suite opened");
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static readonly HashSet<string> ready = new HashSet<string>();
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
        public static void Fetch(string tag = "default") => ready.Add(tag);
        public static bool IsAvailable() => ready.Contains("default");
        public static void Show() => ShowWithOptions(new HZShowOptions());

        public static void ShowWithOptions(HZShowOptions options)
        {
            if (!ready.Remove(options.Tag))
                return;
            listener?.Invoke("show", options.Tag);
            listener?.Invoke("hide", options.Tag);
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static bool ready;
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
        public static void Fetch() => ready = true;
        public static bool IsAvailable() => ready;

        public static void Show()
        {
            if (!ready)
                return;
            ready = false;
            listener?.Invoke("show", "default");
            listener?.Invoke("incentivized_result_complete", "default");
            listener?.Invoke("hide", "default");
        }
    }
}
