/*
 * Plays the rewarded video when a bonus was chosen and an ad is ready, and in every case queues
 * the fade to Victory through KJTime with 1.2f. Closing the video without the reward resets both
 * bonus factors to 1.0; the reward callback keeps them.
 */
using UnityEngine;

public class AdsScene : MonoBehaviour
{
    private bool gainReward = false;

	void Start ()
    {
        if(Profile.Singleton.globalManager.showAdsReward)
        {
            gainReward = false;

            if (AdmobManager.Singleton.IsVideoReady())
            {
                AdmobManager.Singleton.SetVdoDelegate(GoToVictorySceneWithBonus, GoToVictorySceneWithOutBonus);
                AdmobManager.Singleton.ShowRewardedVideoAd();
            }
        }

        GoToVictoryScene();
	}

    private void GoToVictorySceneWithBonus()
    {
        gainReward = true;
    }

    private void GoToVictoryScene()
    {
        KJTime.Add(FadeToVictory, 1.2f);
    }

    private void GoToVictorySceneWithOutBonus()
    {
        if (!gainReward)
        {
            Profile.Singleton.globalManager.goldBonusFactor = 1.0f;
            Profile.Singleton.globalManager.xpBonusFactor = 1.0f;
        }
    }

    private bool isExiting;
    private void FadeToVictory()
    {
        // Guards against fading to Victory more than once.
        if (isExiting) return;
        isExiting = true;
        KJSingleton<KJCore>.Singleton.FadeToScene("Victory");
    }
    string scene = "Map";

}
