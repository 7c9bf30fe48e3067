/*
 * Keeps at most one interstitial: each request destroys the previous ad before creating and
 * loading a new one, and showing happens only once the SDK reports it loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsInterstitial
{
    private InterstitialAd interstitial;
    private const string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public int cooldown = 0;
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    public void DestroyInterstitial()
    {
        if (interstitial == null) return;

        interstitial.Destroy();
        interstitial = null;
    }

    public void RequestInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            DestroyInterstitial();
            interstitial = new InterstitialAd(adUnitId);


            interstitial.LoadAd(CreateAdRequest());
        }
    }

    public void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            // Cooldown becomes 1 only after an ad was shown while the profile's zoneMaxId is above
            // 0; nothing in this class lowers it again.
            if (Profile.Singleton.zoneMaxId > 0)
            {
                cooldown = 1;

            }
        }
    }



}
