/*
 * Handles the offer screen before Victory: a bonus button records a 1.2 XP or gold multiplier and
 * the showAdsReward flag in the global manager, then fades to the Ads scene, while skipping goes
 * straight to Victory.
 */
using UnityEngine;

public class AdsRewardedScene : MonoBehaviour
{

	void Start ()
    {
	}

    #region Button
    public void OnTapXpBonus()
    {
            Profile.Singleton.globalManager.xpBonusFactor = AdmobManager.XP_BONUS_FACTOR;
            Profile.Singleton.globalManager.showAdsReward = true;
            FadeToScene("Ads");
    }

    public void OnTabGoldBonus()
    {
            Profile.Singleton.globalManager.goldBonusFactor = AdmobManager.GOLD_BONUS_FACTOR;
            Profile.Singleton.globalManager.showAdsReward = true;
            FadeToScene("Ads");
    }

    private void FadeToScene(string scene)
    {
        KJSingleton<KJCore>.Singleton.FadeToScene(scene);
    }

    public void Skip()
    {
        FadeToScene("Victory");
    }

    void Update()
    {

        // The back key is ignored while a pop-up or the tutorial is active.
        if (KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress) return;


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Skip();
        }
    }
    #endregion
}
