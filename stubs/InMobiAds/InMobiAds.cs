// Stand-in for the InMobi ad SDK (InMobiAds.Api): a plain stand-in for the ad network that shows
// no ad. Loads succeed at once and are logged; showing logs and raises the display events.
using System;
using UnityEngine;

namespace InMobiAds.Api
{
    public static class AD_SIZE
    {
        public const int BANNER = 1;
    }

    public class AdLoadFailedEventArgs : EventArgs
    {
    }

    public class AdInteractionEventArgs : EventArgs
    {
    }

    public class AdRewardActionCompletedEventArgs : EventArgs
    {
    }

    public class InMobiPlugin
    {
        public InMobiPlugin(string accountId)
        {
            Debug.Log("inmobi plugin: " + accountId);
        }
    }

    public class InterstitialAd
    {
        readonly string placementId;
        bool ready;

        public event EventHandler<EventArgs> OnAdReceived;
        public event EventHandler<EventArgs> OnAdLoadSucceeded;
        public event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        public event EventHandler<EventArgs> OnAdDisplayFailed;
        public event EventHandler<EventArgs> OnAdWillDisplay;
        public event EventHandler<EventArgs> OnAdDisplayed;
        public event EventHandler<EventArgs> OnAdDismissed;
        public event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        public event EventHandler<EventArgs> OnUserLeftApplication;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void LoadAd()
        {
            Debug.Log("interstitial loaded: " + placementId);
            ready = true;
            OnAdReceived?.Invoke(this, EventArgs.Empty);
            OnAdLoadSucceeded?.Invoke(this, EventArgs.Empty);
        }

        public bool isReady()
        {
            return ready;
        }

        /// <summary>
        /// Here the dismissed event fires right after display; a real InMobi interstitial reports
        /// dismissal only when the user closes the ad.
        /// </summary>
        public void Show()
        {
            Debug.Log("interstitial shown: " + placementId);
            ready = false;
            OnAdWillDisplay?.Invoke(this, EventArgs.Empty);
            OnAdDisplayed?.Invoke(this, EventArgs.Empty);
            OnAdDismissed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerAd
    {
        readonly string placementId;
        bool autoRefresh;

        public event EventHandler<EventArgs> OnAdLoadSucceeded;
        public event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        public event EventHandler<EventArgs> OnAdDisplayed;
        public event EventHandler<EventArgs> OnAdDismissed;
        public event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        public event EventHandler<EventArgs> OnUserLeftApplication;

        /// <summary>
        /// Width, height and position are ignored here, while the InMobi banner uses them to size
        /// and place the ad.
        /// </summary>
        public BannerAd(string placementId, int width, int height, int position)
        {
            this.placementId = placementId;
        }

        public void SetEnableAutoRefresh(bool flag)
        {
            autoRefresh = flag;
        }

        public void LoadAd()
        {
            Debug.Log("banner loaded: " + placementId + (autoRefresh ? " (auto refresh)" : ""));
            OnAdLoadSucceeded?.Invoke(this, EventArgs.Empty);
        }

        public void DestroyAd()
        {
            Debug.Log("banner destroyed: " + placementId);
        }
    }
}
