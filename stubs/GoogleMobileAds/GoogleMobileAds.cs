// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): there is no ad network here. A
// requested ad loads on the next frame (it fails to load, "Network Error", while the machine is
// offline); shown, it opens on the next frame and closes on the one after, a rewarded video raising
// OnAdRewarded before it closes. Events are raised on the main thread, from the frame loop, by a
// hidden object that outlives scene loads; a new run of the engine starts a new one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class InterstitialAd
    {
        readonly AdEvents events = AdEvents.Current;
        bool loaded, destroyed;

        public event EventHandler<EventArgs> OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => events.Load(ok => loaded = ok, () => { }, e => OnAdFailedToLoad?.Invoke(this, e), () => !destroyed);

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            events.Post(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                events.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty), () => !destroyed);
            }, () => !destroyed);
        }

        public void Destroy() => destroyed = true;
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        readonly AdEvents events = AdEvents.Current;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>The app's one rewarded video; a new run of the engine has a new one.</summary>
        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null || !instance.events)
                    instance = new RewardBasedVideoAd();
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId) =>
            events.Load(ok => loaded = ok, () => OnAdLoaded?.Invoke(this, EventArgs.Empty), e => OnAdFailedToLoad?.Invoke(this, e));

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            events.Post(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                events.Post(() =>
                {
                    OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
                    OnAdClosed?.Invoke(this, EventArgs.Empty);
                });
            });
        }
    }

    /// <summary>Raises the ads' events in the frame loop, each on the frame after it was posted.</summary>
    class AdEvents : MonoBehaviour
    {
        static AdEvents current;
        readonly List<(int frame, Action raise, Func<bool> live)> queue = new List<(int, Action, Func<bool>)>();

        internal static AdEvents Current
        {
            get
            {
                if (!current)
                {
                    var go = new GameObject("MobileAdsEventExecutor");
                    DontDestroyOnLoad(go);
                    current = go.AddComponent<AdEvents>();
                }
                return current;
            }
        }

        /// <summary>Raises on the next frame, unless live then says the ad is gone.</summary>
        internal void Post(Action raise, Func<bool> live = null) => queue.Add((Time.frameCount, raise, live));

        /// <summary>Loads an ad: on the next frame it is loaded, or, offline, it fails.</summary>
        internal void Load(Action<bool> setLoaded, Action onLoaded, Action<AdFailedToLoadEventArgs> onFailed, Func<bool> live = null) =>
            Post(() =>
            {
                bool ok = Application.internetReachability != NetworkReachability.NotReachable;
                setLoaded(ok);
                if (ok) onLoaded();
                else onFailed(new AdFailedToLoadEventArgs { Message = "Network Error" });
            }, live);

        void Update()
        {
            foreach (var e in queue.Where(e => e.frame < Time.frameCount).ToList())
            {
                queue.Remove(e);
                if (e.live == null || e.live()) e.raise();
            }
        }
    }
}
