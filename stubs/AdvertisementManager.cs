// Stand-in for the reward-ad service: it plays no ad, logs the slot and reports the ad as watched.
using System;
using UnityEngine;

public class AdvertisementManager
{
    public static AdvertisementManager Instance { get; } = new AdvertisementManager();

    public void LoadRewardAd(Action onReward, string slotId)
    {
        Debug.Log("Reward ad " + slotId + ": no ad is played here; reported as watched.");
        onReward?.Invoke();
    }
}
