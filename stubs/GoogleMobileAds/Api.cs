// Stand-in for the Mobile Ads plug-in (not Google's code). There is no ad network here: an ad fills
// at once, showing it logs the unit and the request's extras, and the viewer closes it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        internal string Extras => string.Concat(extras.Select(e => $" {e.Key}={e.Value}"));

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class InterstitialAd
    {
        readonly string unitId;
        AdRequest request;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest adRequest) => request = adRequest;
        public bool IsLoaded() => request != null;
        public void Destroy() => request = null;

        /// <summary>A shown ad is no longer loaded.</summary>
        public void Show()
        {
            if (request == null)
                return;
            Debug.Log($"Ad: interstitial {unitId} shown{request.Extras}");
            request = null;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Reward : EventArgs
    {
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        string unitId;
        AdRequest request;

        /// <summary>The reward that the ad unit gives for a video watched to the end (the ad network's setting).</summary>
        public static double RewardAmount = 10;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest adRequest, string adUnitId)
        {
            request = adRequest;
            unitId = adUnitId;
        }

        public bool IsLoaded() => request != null;

        /// <summary>The viewer watches to the end, is rewarded, and closes the ad.</summary>
        public void Show()
        {
            if (request == null)
                return;
            Debug.Log($"Ad: rewarded video {unitId} shown{request.Extras}");
            request = null;
            OnAdRewarded?.Invoke(this, new Reward { Amount = RewardAmount });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CustomNativeTemplateAd { }
}
