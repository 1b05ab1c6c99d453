// Stand-in for the Google Mobile Ads SDK and its ad service, which can't be had here: an ad loads at
// once while the internet is reachable, and showing a loaded ad plays it at once, standing in for
// the ad on screen with one console line.
namespace GoogleMobileAds.Api
{
    using System;
    using UnityEngine;

    /// <summary>
    /// What both ad types share: loading and playing.
    /// </summary>
    public class StandInAd
    {
        protected string adUnitId;
        private bool loaded;

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Destroy()
        {
            loaded = false;
        }

        /// <summary>
        /// No network, no ad.
        /// </summary>
        protected void Load()
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>
        /// Plays the ad if one is loaded and leaves it unloaded.
        /// </summary>
        protected bool Play()
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            Console.WriteLine("ad shown: " + adUnitId);
            return true;
        }
    }

    public class InterstitialAd : StandInAd
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            if (Play() && OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// One shared object; a video shown counts as watched.
    /// </summary>
    public class RewardBasedVideoAd : StandInAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdClosed;

        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
        }

        public void Show()
        {
            if (!Play())
            {
                return;
            }
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward());
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
