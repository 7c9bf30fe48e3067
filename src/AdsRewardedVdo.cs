/*
 * Drives the shared rewarded-video ad: Init hooks the SDK events and starts a load, the caller
 * sets reward and close callbacks, and the handlers decide which callback runs, then reload.
 * Failed loads retry up to 30 times in a row, and the count returns to 30 whenever a video starts
 * playing.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdsRewardedVdo
{
    public RewardBasedVideoAd rewardBasedVideo;
    private const string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
    private Action OnReward;
    private Action OnClose;

    /// <summary>
    /// Set when the SDK grants the reward and cleared by each load; it decides whether closing
    /// counts as giving up.
    /// </summary>
    private bool isVdoRewarded = false;

    public bool adsLoadedComplete = false;
    /// <summary>
    /// Retries left after failed loads; starting at 30, the 31st consecutive failure stops retrying
    /// until a later explicit request.
    /// </summary>
    int failToLoadVdoCount = 30;
    int failtoLoadInterstitial = 30;

    public void Init()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        LoadAds();
    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    public void RequestRewardedVideoAd()
    {
        // Reloads when the SDK has nothing loaded or the last load was not confirmed by the loaded
        // event, since closing an ad clears that flag.
        if (!rewardBasedVideo.IsLoaded() || !adsLoadedComplete) 
        {
            LoadAds();
        }
    }

    public void SetVdoDelegate(Action OnReward, Action OnClose)
    {
        // Set these after any LoadAds call, because loading clears both delegates; a retry after a
        // failed load keeps them.
        this.OnReward = OnReward;
        this.OnClose = OnClose;
    }

    public void LoadAds()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            isVdoRewarded = false;
            OnReward = null;
            OnClose = null;
            rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
        }
    }

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
		Debug.Log("Ads has been loaded");
        adsLoadedComplete = true;


    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Ads has been loaded fail");

        if (failToLoadVdoCount > 0)
        {
            failToLoadVdoCount--;
            // No advert ran, so the delegates set for the next one stay through the retry.
            Action onReward = OnReward, onClose = OnClose;
            LoadAds();
            SetVdoDelegate(onReward, onClose);
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("Gob job give them reward");

        isVdoRewarded = true;

        if (OnReward != null)
        {
            OnReward();
        }
    }

    /// <summary>
    /// Example: the reward event sets isVdoRewarded, so on close OnClose is skipped; closing early
    /// runs OnClose. The reload afterwards clears both callbacks when the network is reachable.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if(!isVdoRewarded && OnClose != null)
        {
            OnClose();
        }
        adsLoadedComplete = false;

        LoadAds();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("App terminate");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        failToLoadVdoCount = 30;
    }
    #endregion
}
