/*
 * After loadTimer unscaled seconds, shows the "crosspromo" interstitial, requests the next one,
 * and destroys its GameObject so this happens only once.
 */
using UnityEngine;

public class GBNHZCrosspromoShow : MonoBehaviour {

	void Start () {
	}

    public float loadTimer = 1.0f;
    void Update()
    {
        loadTimer -= Time.unscaledDeltaTime;
        if (loadTimer < 0)
        {
            Heyzap.HZInterstitialAd.ShowWithOptions(new Heyzap.HZShowOptions
            {
                Tag = "crosspromo"
            });
            Heyzap.HZInterstitialAd.Fetch("crosspromo");

            Destroy(this.gameObject);
       }
    }
}
