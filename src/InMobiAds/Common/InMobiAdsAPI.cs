/*
 * Declares the two internal contracts an ad client implements, one for banners and one for
 * interstitials. Each raises load, display, dismissal, interaction and reward events, with
 * argument types from InMobiAds.Api.
 */
using System;
using InMobiAds.Api;

namespace InMobiAds.Common
{

    interface IBannerAdClient
    {
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;
        /// <summary>
        /// Creates the banner for a placement with a size and a position code; the interface does
        /// not say how position numbers map to places on screen.
        /// </summary>
        void CreateBannerAd(string placementId, int width, int height, int position);
        void SetKeywords(string keywords);
        void SetEnableAutoRefresh(bool flag);
        void SetRefreshInterval(int interval);
        void LoadAd();
        void DestroyBannerAd();
    }

    interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdReceived;
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayFailed;
        event EventHandler<EventArgs> OnAdWillDisplay;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;
        void CreateInterstitialAd(string placementId);
        void LoadAd();
        /// <summary>
        /// Lets callers check readiness before Show, since the interface itself ties no call order
        /// together.
        /// </summary>
        bool IsReady();
        void Show();
        void SetKeywords(string keywords);
    }
}
