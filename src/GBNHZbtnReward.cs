using UnityEngine;

/// <summary>
/// The reward button: a click starts a GBNHZshowReward for this button and its rewardType, and the
/// loading object shows until the loader calls EndLoading.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
    public int rewardType;
    public GameObject loading;

    public void Click()
    {
        loading.SetActive(true);
        GBNHZshowReward reward = new GameObject("GBNHZshowReward").AddComponent<GBNHZshowReward>();
        reward.btn = gameObject;
        reward.rewardType = rewardType;
    }

    public void EndLoading()
    {
        loading.SetActive(false);
    }
}
