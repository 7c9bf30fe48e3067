/*
 * Wraps Google Mobile Ads behind one persistent manager: a lazily created singleton holds a
 * rewarded-video helper and an interstitial helper. Most public calls forward to them only when
 * the device reports carrier-data or local-area reachability. InitAds must run first, since both
 * helpers are null until it creates them, and it also starts loading the first rewarded video.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
    private static AdmobManager _Singleton;
    public AdsRewardedVdo adsRewardedVdo;
    public AdsInterstitial adsInterstitial;

    public AdmobManager () {}
    public static AdmobManager Singleton
    {
        get
        {
            // Unity's overloaded bool test treats a destroyed component as missing too, so a new
            // host object is made then; DontDestroyOnLoad keeps it across scene loads.
            if(!_Singleton)
            {
                var managerObject = new GameObject("AdmobMananger");
                DontDestroyOnLoad(managerObject);
                _Singleton = managerObject.AddComponent<AdmobManager>();
            }

            
            return _Singleton;
        }
    }

    public void InitAds()
    {
        adsRewardedVdo = new AdsRewardedVdo();
        adsInterstitial = new AdsInterstitial();

        adsRewardedVdo.Init();
    }

    public void RequestRewardedVideoAd()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            adsRewardedVdo.RequestRewardedVideoAd();
        }
    }
    public void ShowRewardedVideoAd()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            adsRewardedVdo.rewardBasedVideo.Show();
        }
    }

    public void SetVdoDelegate(Action OnReward, Action OnClose)
    {
        adsRewardedVdo.SetVdoDelegate(OnReward, OnClose);
    }

    /// <summary>
    /// Checks no reachability, unlike the other calls; it reports only whether the SDK has a video
    /// loaded.
    /// </summary>
    public bool IsVideoReady()
    {
        if(adsRewardedVdo.rewardBasedVideo.IsLoaded())
        {
            return true;
        }

        return false;
    }

    public void RequestInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {

            adsInterstitial.RequestInterstitial();
        }
    }

    public void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            
            adsInterstitial.ShowInterstitial();
        }
    }

    /// <summary>
    /// Multipliers the rewarded-scene buttons write into the global XP and gold bonus factors;
    /// AdsScene sets them back to 1.0 when the video closes without a reward.
    /// </summary>
    public const float XP_BONUS_FACTOR = 1.2f;
    public const float GOLD_BONUS_FACTOR = 1.2f;
}
