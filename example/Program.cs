// The start: plays Unity's part for the game's scripts and no more. Engine scenes are not written, so
// each scene that the scripts run in is built here in code when it is loaded, and frames are run by hand.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Seconds per simulated frame; Frames sums it, so one simulated second is about twenty frames.
    /// </summary>
    const float Frame = 0.05f;
    /// <summary>
    /// Starts equal to EngineHost.ActiveScene, so nothing is built until some scene is loaded.
    /// </summary>
    static string builtScene = "";
    static GameObject splashImage, slowMover;
    static AdsRewardedScene bonusScreen;

    /// <summary>
    /// A scene name other than Splash, Bonus or Ads, such as Victory, is only printed and gets no
    /// objects.
    /// </summary>
    static void Build(string scene)
    {
        Console.WriteLine("Scene: " + scene);
        if (scene == "Splash")
        {
            splashImage = new GameObject("SplashImage");
            splashImage.AddComponent<SplashImageAnimation>();
            slowMover = new GameObject("SlowMover");
            slowMover.AddComponent<SlowMoverAnimation>();
        }
        if (scene == "Bonus") bonusScreen = new GameObject("BonusScreen").AddComponent<AdsRewardedScene>();
        if (scene == "Ads") new GameObject("Ads").AddComponent<AdsScene>();
    }

    static void Frames(float seconds)
    {
        for (float time = 0; time < seconds; time += Frame)
        {
            // Checked before each frame, so a scene that a script loads mid-frame is built before
            // the next frame runs. Reloading the scene already built does not rebuild it, because
            // the name is unchanged.
            if (EngineHost.ActiveScene != builtScene) Build(builtScene = EngineHost.ActiveScene);
            EngineHost.RunFrame(Frame);
        }
    }

    static void Bonus(Action tap)
    {
        SceneManager.LoadScene("Bonus");
        // Runs exactly one frame, which builds the screen and runs its Start before the tap.
        Frames(Frame);
        tap();
        // Outlasts the 1.2 s that the tests expect the Ads scene to wait before it loads Victory.
        Frames(1.5f);
        GlobalManager bonus = Profile.Singleton.globalManager;
        Console.WriteLine("Bonus factors: xp " + bonus.xpBonusFactor + ", gold " + bonus.goldBonusFactor);
    }

    static void Main()
    {
        AdmobManager.Singleton.InitAds();
        Console.WriteLine("Rewarded video ready: " + AdmobManager.Singleton.IsVideoReady());

        SceneManager.LoadScene("Splash");
        Frames(0.3f);
        Console.WriteLine("Splash image x " + splashImage.transform.localPosition.x + ", slow mover x " + slowMover.transform.localPosition.x);
        Frames(0.4f);
        Console.WriteLine("Splash image x " + splashImage.transform.localPosition.x);
        Frames(15f);
        float stopped = slowMover.transform.localPosition.x;
        Frames(1f);
        Console.WriteLine("Slow mover stopped at x " + stopped + ", a second later x " + slowMover.transform.localPosition.x);

        Console.WriteLine("Tap the XP bonus; the video is watched to the end.");
        Bonus(() => bonusScreen.OnTapXpBonus());
        Console.WriteLine("Tap the gold bonus; the viewer closes the video early.");
        // This is a static switch, so it stays set through the Escape run below.
        RewardBasedVideoAd.ViewerClosesEarly = true;
        Bonus(() => bonusScreen.OnTabGoldBonus());
        Console.WriteLine("Press Escape on the bonus screen.");
        // The key is down only in the first frame that Bonus runs after the tap.
        Bonus(() => EngineHost.PressKey(KeyCode.Escape));

        // Each id joins a set's prefix and the ability's short id with an underscore, here Fire
        // and Bolt.
        AbilityData ability = KJSingleton<AbilityPool>.Singleton.abilityDic["Fire_Bolt"];
        Console.WriteLine("Ability Fire_Bolt: " + ability.name + ", " + ability.element + ", cooldown " + ability.cooldownMax
            + ", " + ability.mechanic.reaction.type + ", \"" + ability.description + "\"");

        // The tests expect a shown interstitial to set its cooldown only when zoneMaxId is above
        // 0.
        Profile.Singleton.zoneMaxId = 1;
        AdmobManager.Singleton.RequestInterstitial();
        AdmobManager.Singleton.ShowInterstitial();
        Console.WriteLine("Interstitial cooldown: " + AdmobManager.Singleton.adsInterstitial.cooldown);

        AchievementPool achievements = AchievementManager.Singleton.sonnyAchievementController.Pool;
        // The tests expect opening the screen to unlock PatientZero and add 33 steps to RD.
        achievements.achievement["PatientZero"] = new Achievement { isCompleted = true };
        achievements.achievement["RD"] = new Achievement { isCompleted = true };
        SonnyGameCenter.ShowGamcenterAchievementUI();
    }
}
