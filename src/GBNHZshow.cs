/*
 * Schedules interstitial ads. The countdown t, in unscaled seconds, shows an ad when it drops
 * below zero and one is available, then restarts at updatetime. Show arms a short loadtime
 * countdown, and enabling the object does the same when showOnEnable is set. The display listener
 * freezes time and mutes audio while an ad is visible, then restores them and refetches on hide.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshow : MonoBehaviour {

    private static GBNHZshow _instance;
    /// <summary>
    /// Lazily finds an existing component in the scene, or creates a new GameObject carrying one.
    /// </summary>
    public static GBNHZshow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GBNHZshow>();
                if (_instance == null)
                {
                    GameObject _container = new GameObject("GBNHZshow");
                    _instance = _container.AddComponent<GBNHZshow>();
                }
            }
            return _instance;
        }
    }


    public float t;
    bool isPause;
    public bool showOnEnable = true;
    public float loadtime = 1.0f; 
    public float updatetime = 120f;
    void Awake()
    {
        HZInterstitialAd.AdDisplayListener adDisplayListener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                HZInterstitialAd.Fetch();
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
                
            }
            if (adState.Equals("available"))
            {
                
            }
            if (adState.Equals("fetch_failed"))
            {
                
            }
            if (adState.Equals("audio_starting"))
            {
               
            }
            if (adState.Equals("audio_finished"))
            {
                
            }
        };
        HZInterstitialAd.SetDisplayListener(adDisplayListener);
    }

    void OnEnable()
    {
        t = updatetime;
        if (showOnEnable)
        {
            Show();
        }
        HZInterstitialAd.Fetch();
    }

    /// <summary>
    /// isPause remembers that the game was already paused, so PauseOff returns timeScale to 0
    /// instead of resuming play.
    /// </summary>
    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }
    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }

    public void Show()
    {
        Debug.Log("Show ADS");
        t = loadtime;
    }

    /// <summary>
    /// Shows only if an ad is already loaded; otherwise nothing happens and the countdown is
    /// untouched.
    /// </summary>
    public void ShowNow()
    {
        Debug.Log("Show ADS");
        if (HZInterstitialAd.IsAvailable())
        {
            t = updatetime;
            HZInterstitialAd.Show();
        }
        
    }

    void Update()
    {
        // Unscaled time keeps the countdown running while timeScale is 0.
        t -= Time.unscaledDeltaTime;
        if (t < 0)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                t = updatetime;
                HZInterstitialAd.Show();
            }
            // Gives up if no ad arrives in time. With loadtime 1, Show sets t to 1, polling starts
            // after 1 s, and at t below -1.2 (about 2.2 s after Show) t resets to 120.
            if (t < -loadtime * 1.2f)
            {
                t = updatetime;
            }
        }
    }
}
