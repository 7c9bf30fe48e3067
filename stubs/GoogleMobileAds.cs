// A plain stand-in for the Google Mobile Ads Unity plugin, which no registry serves: it reaches no ad
// server and shows nothing. Every ad unit fills unless a host or test sets AdRequest.NoFill; a shown
// video is watched to the end unless it sets RewardBasedVideoAd.ViewerClosesEarly.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public static bool NoFill;

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = !AdRequest.NoFill;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded) Console.WriteLine("Interstitial shown");
            loaded = false;
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static bool ViewerClosesEarly;
        private static RewardBasedVideoAd instance;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null) instance = new RewardBasedVideoAd();
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = !AdRequest.NoFill;
            // Raises the load event before returning; the real plugin raises it later, once the
            // request completes.
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            // All three events fire inside Show; in the real plugin they follow the viewer's
            // playback.
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            if (!ViewerClosesEarly) OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
