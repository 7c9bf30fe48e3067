/*
 * Exercises the game's scripts under xUnit, one case per behaviour: ability registration, the
 * splash motion, the bonus and ads scenes, rewarded and interstitial ads, and achievement
 * reporting. Cases move time by calling EngineHost.RunFrame, mostly in 0.05 s frames through Run.
 * They choose paths by setting static switches such as AdRequest.NoFill,
 * RewardBasedVideoAd.ViewerClosesEarly, GooglePlayConnection.SignInFailureCode and
 * Application.internetReachability. Because that state and the game's singletons are static, cases
 * run one at a time, and the constructor clears and reinitialises the statics before each case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The game's singletons and the stand-ins' state are static: each case starts by clearing every
    /// static field of both assemblies and running their static initialisers again, through the
    /// initialiser's code pointer since reflection runs a type initialiser only once.
    /// </summary>
    public unsafe GameTests()
    {
        Assembly[] assemblies = { typeof(AbilityPool).Assembly, typeof(EngineHost).Assembly };
        HashSet<Type> types = new HashSet<Type>();
        foreach (Assembly assembly in assemblies)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Walks up the base types too, because a closed base such as KJSingleton<Profile>
                // holds Profile's _Singleton yet is not itself listed by GetTypes. The walk stops
                // at the first base outside the two assemblies, such as object.
                for (Type t = type; t != null && Array.IndexOf(assemblies, t.Assembly) >= 0; t = t.BaseType)
                {
                    // Skips open generic definitions and types whose names hold '<'. A closed type
                    // such as KJSingleton<Profile> is named KJSingleton`1, so it passes.
                    if (!t.ContainsGenericParameters && !t.Name.Contains('<')) types.Add(t);
                }
            }
        }
        foreach (Type type in types)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Constants and readonly fields are left alone. Every other static goes to null,
                // or to the default for a value-type field, so AdRequest.NoFill, for example,
                // returns to false.
                if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
            }
            // Runs after the fields are cleared, so the initialisers put back their starting
            // values, such as a new GameObject.all list and internetReachability of
            // ReachableViaLocalAreaNetwork.
            if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
    }

    static void Run(float seconds)
    {
        // Counts whole frames rather than summing time, so there is no float drift: Run(1.1f) is
        // 22 frames and Run(0.2f) is 4.
        for (int frame = 0; frame < Math.Round(seconds / 0.05f); frame++) EngineHost.RunFrame(0.05f);
    }

    static Dictionary<string, Achievement> CompletedAchievements(params string[] keys)
    {
        // Marks the keys completed in the live pool and returns the pool, so a caller can add an
        // incomplete entry, as Landfall is added below.
        Dictionary<string, Achievement> pool = KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.Pool.achievement;
        foreach (string key in keys) pool[key] = new Achievement { isCompleted = true };
        return pool;
    }

    [Fact]
    public void AbilityPoolHoldsEverySetUnderItsPrefixAndRefusesARepeatedId()
    {
        // First access builds the pool from the sets; the sixteen entries are one per set.
        AbilityPool pool = KJSingleton<AbilityPool>.Singleton;
        Assert.Equal(16, pool.abilityDataList.Count);
        Assert.Equal(16, pool.abilityDic.Count);
        AbilityData bolt = pool.abilityDic["Fire_Bolt"];
        Assert.Equal(Sonny.Element.Fire, bolt.element);
        Assert.Equal(1, bolt.cooldownMax);
        Assert.Equal(AbilityReaction.Type.Damage, bolt.mechanic.reaction.type);
        AbilityData armor = pool.abilityDic["Enemy_Armor"];
        Assert.Equal("Armor_Buff", armor.passiveBuffUDID);
        Assert.Null(armor.mechanic);
        // Fire_Bolt is already in the pool, so a second Fire set is refused.
        Assert.Throws<ArgumentException>(() => new Fire_AbilitySet());
    }

    [Fact]
    public void SplashImageSlidesFrom1260ToZeroIn065Seconds()
    {
        GameObject image = new GameObject("SplashImage");
        image.AddComponent<SplashImageAnimation>();
        // One frame runs Start and then Update. 0.325 s is half of 0.65 s and gives 630, half of
        // 1260, so the slide is linear.
        EngineHost.RunFrame(0.325f);
        Assert.Equal(630f, image.transform.localPosition.x, 2);
        EngineHost.RunFrame(0.325f);
        // The second frame ends the slide at exactly zero, not merely near it.
        Assert.Equal(0f, image.transform.localPosition.x);
    }

    [Fact]
    public void SlowMoverDriftsLeftSlowingUntilItStopsAfterAbout14Seconds()
    {
        GameObject mover = new GameObject("SlowMover");
        mover.AddComponent<SlowMoverAnimation>();
        // The mover goes 0.5 units left in the first 0.1 s frame.
        EngineHost.RunFrame(0.1f);
        Assert.Equal(-0.5f, mover.transform.localPosition.x, 4);
        // This is 270 frames, reaching 13.6 s in all; the next 0.1 s shows the mover is still
        // moving.
        Run(13.5f);
        float moving = mover.transform.localPosition.x;
        Run(0.1f);
        Assert.True(mover.transform.localPosition.x < moving);
        // By 14.7 s the mover has stopped, and it stays put for a further second.
        Run(1f);
        float stopped = mover.transform.localPosition.x;
        Run(1f);
        Assert.Equal(stopped, mover.transform.localPosition.x);
    }

    [Fact]
    public void BonusButtonsSetTheirFactorAndLoadTheAdsScene()
    {
        GlobalManager bonus = Profile.Singleton.globalManager;
        // No frame runs here, so the tap needs no Start.
        new GameObject("BonusScreen").AddComponent<AdsRewardedScene>().OnTapXpBonus();
        Assert.Equal(1.2f, bonus.xpBonusFactor);
        Assert.Equal(1.0f, bonus.goldBonusFactor);
        Assert.True(bonus.showAdsReward);
        Assert.Equal("Ads", EngineHost.ActiveScene);
        // Leaves Ads first, so the last check proves that the gold tap loads Ads itself.
        SceneManager.LoadScene("Bonus");
        new GameObject("BonusScreen").AddComponent<AdsRewardedScene>().OnTabGoldBonus();
        Assert.Equal(1.2f, bonus.goldBonusFactor);
        Assert.Equal("Ads", EngineHost.ActiveScene);
    }

    [Fact]
    public void EscapeSkipsToVictoryUnlessAPopupOrTutorialIsShowing()
    {
        SceneManager.LoadScene("Bonus");
        new GameObject("BonusScreen").AddComponent<AdsRewardedScene>();
        KJPopUp.Singleton.IsShowing = true;
        EngineHost.PressKey(KeyCode.Escape);
        // This frame also runs the screen's Start; Escape is ignored while the pop-up shows.
        EngineHost.RunFrame(0.05f);
        KJPopUp.Singleton.IsShowing = false;
        KJSingleton<TutorialController>.Singleton.TutorialInProgress = true;
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame(0.05f);
        KJSingleton<TutorialController>.Singleton.TutorialInProgress = false;
        // A frame with no key pressed: the earlier presses do not carry over, and the scene stays
        // Bonus.
        EngineHost.RunFrame(0.05f);
        Assert.Equal("Bonus", EngineHost.ActiveScene);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame(0.05f);
        Assert.Equal("Victory", EngineHost.ActiveScene);
    }

    [Fact]
    public void AdsSceneLoadsVictoryOnce12SecondsAfterItStarts()
    {
        SceneManager.LoadScene("Ads");
        new GameObject("Ads").AddComponent<AdsScene>();
        // This is 22 frames, or 1.1 s; 4 more frames reach 1.3 s, so Victory loads between 1.1 s
        // and 1.3 s after Start.
        Run(1.1f);
        Assert.Equal("Ads", EngineHost.ActiveScene);
        Run(0.2f);
        Assert.Equal("Victory", EngineHost.ActiveScene);
        // Two more seconds in Map prove that Victory is not loaded a second time.
        SceneManager.LoadScene("Map");
        Run(2f);
        Assert.Equal("Map", EngineHost.ActiveScene);
    }

    [Fact]
    public void WatchedVideoRunsOnRewardAfterALoadRetryAndOneClosedEarlyRunsOnClose()
    {
        AdmobManager ads = AdmobManager.Singleton;
        ads.InitAds();
        Assert.True(ads.IsVideoReady());
        List<string> calls = new List<string>();
        ads.SetVdoDelegate(() => calls.Add("reward"), () => calls.Add("close"));
        // The plugin reports that a load begun before the delegates were set has failed.
        ads.adsRewardedVdo.HandleRewardBasedVideoFailedToLoad(null, new AdFailedToLoadEventArgs());
        // The video is watched to the end after the failed report, so only the reward delegate
        // runs, and a video is ready again afterwards.
        ads.ShowRewardedVideoAd();
        Assert.True(ads.IsVideoReady());
        RewardBasedVideoAd.ViewerClosesEarly = true;
        ads.SetVdoDelegate(() => calls.Add("reward"), () => calls.Add("close"));
        ads.ShowRewardedVideoAd();
        // Each show runs one delegate: reward for the watched video, and close for the one closed
        // early.
        Assert.Equal(new[] { "reward", "close" }, calls);
    }

    [Fact]
    public void FailedVideoLoadsRetry30TimesAndAStartedVideoResetsTheBudget()
    {
        int failures = 0;
        // Counts every failed load on the stub's shared instance; the constructor's reset means
        // this is a fresh instance.
        RewardBasedVideoAd.Instance.OnAdFailedToLoad += (sender, args) => failures++;
        AdRequest.NoFill = true;
        AdmobManager.Singleton.InitAds();
        // One load plus 30 retries.
        Assert.Equal(31, failures);
        AdmobManager.Singleton.RequestRewardedVideoAd();
        // The retry budget is spent, so this request fails once with no retry: 31 + 1 = 32.
        Assert.Equal(32, failures);
        AdRequest.NoFill = false;
        AdmobManager.Singleton.RequestRewardedVideoAd();
        Assert.True(AdmobManager.Singleton.IsVideoReady());
        AdRequest.NoFill = true;
        AdmobManager.Singleton.ShowRewardedVideoAd();
        // Starting the video resets the budget, so the following load fails 1 + 30 times: 32 + 31
        // = 63.
        Assert.Equal(63, failures);
    }

    [Fact]
    public void OfflineNoVideoIsLoadedOrShown()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        AdmobManager ads = AdmobManager.Singleton;
        ads.InitAds();
        ads.RequestRewardedVideoAd();
        // Offline, neither InitAds nor the request loads a video.
        Assert.False(ads.IsVideoReady());
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Carrier data counts as online, so this request loads a video.
        ads.RequestRewardedVideoAd();
        Application.internetReachability = NetworkReachability.NotReachable;
        bool rewarded = false;
        ads.SetVdoDelegate(() => rewarded = true, null);
        ads.ShowRewardedVideoAd();
        Assert.False(rewarded);
        // Offline, Show does nothing, and the loaded video is kept for later.
        Assert.True(ads.IsVideoReady());
    }

    [Theory]
    [InlineData(false, 1.2f)]
    [InlineData(true, 1.0f)]
    public void AdsSceneKeepsTheBonusOnlyWhenTheVideoIsWatched(bool closesEarly, float factor)
    {
        AdmobManager.Singleton.InitAds();
        RewardBasedVideoAd.ViewerClosesEarly = closesEarly;
        // The tap loads Ads at once. The AdsScene is added after that load, so it survives into
        // the scene.
        new GameObject("BonusScreen").AddComponent<AdsRewardedScene>().OnTapXpBonus();
        new GameObject("Ads").AddComponent<AdsScene>();
        // This is 26 frames, past the 1.2 s wait. A video closed early leaves the XP factor at
        // 1.0.
        Run(1.3f);
        Assert.Equal("Victory", EngineHost.ActiveScene);
        Assert.Equal(factor, Profile.Singleton.globalManager.xpBonusFactor);
    }

    [Fact]
    public void InterstitialShowsOnlyOnceLoadedAndSetsTheCooldownPastZoneZero()
    {
        AdmobManager ads = AdmobManager.Singleton;
        ads.InitAds();
        Profile.Singleton.zoneMaxId = 1;
        // Nothing is loaded yet, so this shows nothing.
        ads.ShowInterstitial();
        ads.RequestInterstitial();
        AdRequest.NoFill = true;
        ads.RequestInterstitial();
        // The request just before did not fill, so this Show sets no cooldown, even though an
        // earlier request had filled.
        ads.ShowInterstitial();
        Assert.Equal(0, ads.adsInterstitial.cooldown);
        AdRequest.NoFill = false;
        // At zone 0 the cooldown stays 0, even with an ad loaded.
        Profile.Singleton.zoneMaxId = 0;
        ads.RequestInterstitial();
        ads.ShowInterstitial();
        Assert.Equal(0, ads.adsInterstitial.cooldown);
        Profile.Singleton.zoneMaxId = 1;
        ads.RequestInterstitial();
        ads.ShowInterstitial();
        // At zone 1, with a loaded ad, the cooldown becomes 1.
        Assert.Equal(1, ads.adsInterstitial.cooldown);
    }

    [Fact]
    public void ReportUnlocksOrIncrementsOnlyWhenOnlineAndConnected()
    {
        SonnyGameCenter center = SonnyGameCenter.Singleton;
        GooglePlayManager play = GooglePlayManager.Instance;
        // Not connected yet, because the reset left State disconnected, so this report is dropped.
        center.ReportAchievement("Landfall", 100);
        GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
        Application.internetReachability = NetworkReachability.NotReachable;
        // Connected but offline, so this report is dropped too.
        center.ReportAchievement("Landfall", 100);
        Assert.Empty(play.unlocked);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        center.ReportAchievement("Landfall", 100);
        center.ReportAchievement("StingLikeaBee", 50);
        // A second report adds to the first; 50 and then 999 give 201 steps in all.
        center.ReportAchievement("StingLikeaBee", 999);
        // Incremental achievements reported at 999: RD gives 33 steps and Spectrum gives 3.
        center.ReportAchievement("RD", 999);
        center.ReportAchievement("Spectrum", 999);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_LANDFALL" }, play.unlocked);
        Assert.Equal(201, play.steps["ACHIEVEMENT_ID_STINGLIKEABEE"]);
        Assert.Equal(33, play.steps["ACHIEVEMENT_ID_RD"]);
        Assert.Equal(3, play.steps["ACHIEVEMENT_ID_SPECTRUM"]);
    }

    [Fact]
    public void AchievementsScreenSignsInFirstAndSyncsTheCompletedAchievements()
    {
        // Landfall is present but not completed, so it is not unlocked.
        CompletedAchievements("PatientZero", "RD")["Landfall"] = new Achievement();
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Signs in first, since State starts disconnected, then reports the completed achievements
        // and prints the list.
        SonnyGameCenter.ShowGamcenterAchievementUI();
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PATIENTZERO" }, GooglePlayManager.Instance.unlocked);
        Assert.Equal(33, GooglePlayManager.Instance.steps["ACHIEVEMENT_ID_RD"]);
        Assert.Contains("Google Play achievements", output.ToString());
    }

    [Fact]
    public void FailedSignInLogsItsCodeAndReportsNothing()
    {
        CompletedAchievements("PatientZero");
        // Any code above 0 fails sign-in, and the failure is logged with its code.
        GooglePlayConnection.SignInFailureCode = 4;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        SonnyGameCenter.ShowGamcenterAchievementUI();
        Assert.Contains("failed with code: 4", output.ToString());
        // PatientZero is completed, yet nothing is reported without a sign-in.
        Assert.Empty(GooglePlayManager.Instance.unlocked);
    }
}
