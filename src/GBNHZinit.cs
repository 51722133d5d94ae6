/*
 * Starts the Heyzap SDK, opens its mediation test suite when testAds is set, and prefetches an
 * interstitial.
 */
using UnityEngine;
using Heyzap;

public class GBNHZinit : MonoBehaviour {

    public bool testAds = false;

    void Start () {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 1);
        Debug.Log("HEYZAP IS LOADED");
        if (testAds)
        {
            HeyzapAds.ShowMediationTestSuite();
            
        }
        HZInterstitialAd.Fetch();
    }
}
