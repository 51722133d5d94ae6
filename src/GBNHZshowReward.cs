/*
 * Loads and shows one rewarded video. Awake starts a fetch and a 3.5 s countdown, and Update tries
 * to show the ad once less than 2 s remain. Whether the ad shows or time runs out, the button's
 * GBNHZbtnReward is told to stop loading and this object is destroyed. The listener registered in
 * Start mutes audio while the ad is visible and handles completed views according to rewardType.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshowReward : MonoBehaviour {

    public GameObject btn;
    bool isPause;
    bool showOnEnable = true;
    float loadtime = 3.5f;
    float updatetime = 10000f;
    public int rewardType;
    float t;

    GameController gc;
    

    void Awake()
    {
        loadtime = 3.5f;
        updatetime = 10000f;
        ShowReward();

        // The listener needs gc to grant the reward.
        gc = FindObjectOfType<GameController>();
    }
    void Start()
    {
        HZIncentivizedAd.AdDisplayListener adDisplayListener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
            }
            if (adState.Equals("incentivized_result_complete"))
            {
                if (rewardType == 0)
                {
                    // Reward type 0 adds 200 to score and saves once the ad has played to the end.
                    gc.score += 200;
                    gc.SavePlayerPrefs();
                }
                else if(rewardType == 1)
                {
                   
                }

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
        HZIncentivizedAd.SetDisplayListener(adDisplayListener);
    }

    /// <summary>
    /// Unlike the interstitial version, this only mutes audio and never changes timeScale.
    /// </summary>
    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        AudioListener.volume = 0;
    }
    void PauseOff()
    {

        if (isPause)
        {

            isPause = false;
        }
        AudioListener.volume = 1;
    }



    public void ShowReward()
    {
        t = loadtime;

        HZIncentivizedAd.Fetch();
    }
    void Update()
    {

        t -= Time.unscaledDeltaTime;
        // Availability is polled only while t is between 0 and 2. With loadtime 3.5, that means
        // from 1.5 s to 3.5 s after ShowReward.
        if (t < 2f)
        {
            
            if (t < 0)
            {
                // Timeout path: loading ends and the object is removed without showing an ad.
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(this.gameObject);
            }
            else if (HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;
                HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(this.gameObject);
            }
        }


    }
}
