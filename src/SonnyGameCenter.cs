using UnityEngine;
using System.Collections.Generic;

public class SonnyGameCenter : MonoBehaviour
{
    private static SonnyGameCenter _Singleton;
    private Dictionary<string, string> androidAchievementIDs = new Dictionary<string, string>();
    private bool showAchievementsUIOnConnect;

    public SonnyGameCenter()
    {

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        }
    }
    public static SonnyGameCenter Singleton
    {
        get
        {
            if (ReferenceEquals(_Singleton, null))
            {
                _Singleton = new SonnyGameCenter();
                _Singleton.InitDict();
            }

            return _Singleton;
        }
        set
        {
            _Singleton = value;
        }
    }

    public void InitDict()
    {
        androidAchievementIDs.Add("PatientZero", "ACHIEVEMENT_ID_PATIENTZERO");
        androidAchievementIDs.Add("Landfall", "ACHIEVEMENT_ID_LANDFALL");
        androidAchievementIDs.Add("Mutation", "ACHIEVEMENT_ID_MUTATION");
        androidAchievementIDs.Add("IntotheFire", "ACHIEVEMENT_ID_INTOTHEFIRE");
        androidAchievementIDs.Add("TheHiddenForest", "ACHIEVEMENT_ID_THEHIDDENFOREST");
        androidAchievementIDs.Add("AngelofLight", "ACHIEVEMENT_ID_ANGELOFLIGHT");
        androidAchievementIDs.Add("TheGhostBaron", "ACHIEVEMENT_ID_THEGHOSTBARON");
        androidAchievementIDs.Add("TheHornestsNest", "ACHIEVEMENT_ID_THEHORNESTSNEST");
        androidAchievementIDs.Add("TheArtofCombo", "ACHIEVEMENT_ID_THEARTOFCOMBO");
        androidAchievementIDs.Add("TrueFriend", "ACHIEVEMENT_ID_TRUEFRIEND");
        androidAchievementIDs.Add("Impact", "ACHIEVEMENT_ID_IMPACT");
        androidAchievementIDs.Add("Physiotherapy", "ACHIEVEMENT_ID_PHYSIOTHERAPY");
        androidAchievementIDs.Add("RD", "ACHIEVEMENT_ID_RD");

        androidAchievementIDs.Add("Blacksmith", "ACHIEVEMENT_ID_BLACKSMITH");
        androidAchievementIDs.Add("Adamant", "ACHIEVEMENT_ID_ADAMANT");
        androidAchievementIDs.Add("Augmentation", "ACHIEVEMENT_ID_AUGMENTATION");

        androidAchievementIDs.Add("StingLikeaBee", "ACHIEVEMENT_ID_STINGLIKEABEE");
        androidAchievementIDs.Add("Spectrum", "ACHIEVEMENT_ID_SPECTRUM");
        androidAchievementIDs.Add("WatchtheWorldBurn", "ACHIEVEMENT_ID_WATCHTHEWORLDBURN");
        androidAchievementIDs.Add("Spellbreaker", "ACHIEVEMENT_ID_SPELLBREAKER");
      }

    public void Init()
    {
        Debug.Log("Authen");
    }

    private void GetAchievements()
    {
        Debug.Log("SUCCESS  to authenticate");
    }

    public void ReportAchievement(string id, float progress)
    {

#if UNITY_EDITOR

        return;
#endif
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("unlock " + id + "        " + androidAchievementIDs[id]);
            if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
            {
                if (id == "StingLikeaBee" || id == "RD" || id == "Spectrum")
                {
                    int incrementValue = 1;
                    if (progress > 100)
                    {
                        if(id == "StingLikeaBee")
                        {
                            incrementValue = 200;
                        }
                        if (id == "RD")
                        {
                            incrementValue = 33;
                        }
                        if (id == "Spectrum")
                        {
                            incrementValue = 3;
                        }
                    }
                    GooglePlayManager.Instance.IncrementAchievementById(androidAchievementIDs[id], incrementValue);
                }
                else
                {
                    GooglePlayManager.Instance.UnlockAchievementById(androidAchievementIDs[id]);
                }
            }
        }
    }

    public static void ShowGamcenterAchievementUI()
    {

#if UNITY_EDITOR

        return;
#endif

        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            // The screen opens once the sign-in succeeds.
            Singleton.showAchievementsUIOnConnect = true;
            Singleton.SignIn();
            return;
        }

        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    private void SignIn()
    {
        SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
    }

    private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {

        if (result.IsSuccess)
        {
            Debug.Log("Connected!");
            SyncAchievementsBetweenGPSAndGame();
            if (showAchievementsUIOnConnect)
            {
                showAchievementsUIOnConnect = false;
                SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
            }
        }
        else
        {
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
        }

    }

    private void SyncAchievementsBetweenGPSAndGame()//use when connected to GPS
    {
        foreach (var a in KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.Pool.achievement)
        {
            if (a.Value.isCompleted)
            {
                ReportAchievement(a.Key, 999f);
            }
        }
    }
}
