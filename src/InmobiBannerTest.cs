/*
 * Creates and loads a banner ad through the InMobi plugin, on Android only. Start first builds the
 * plugin from the account id, then constructs the BannerAd, subscribes the listener methods to its
 * events and requests the first ad. 배너로드 and 배너리프레쉬 act on that same bannerAd, so they depend on
 * Start having run on Android. Update runs a timer that adds frame time to curDelayTime while
 * bDelayRun is set, and clears the flag once maxDelayTime seconds are exceeded.
 */
using UnityEngine;
using System;
using InMobiAds.Api;

public class InmobiBannerTest : MonoBehaviour {

    private InMobiPlugin inmobiPluginBanner;
    private BannerAd bannerAd;

    private string BANNER_ACCOUNTID = "YOUR_INMOBI_ACCOUNT_ID";
    
    private string BANNER_AndroidPlacementId = "YOUR_INMOBI_PLACEMENT_ID";

    private bool bBannerLoadFailed;
    private bool bBannerLoadSuccess;

    private bool bDelayRun;
    private float curDelayTime;
    private float maxDelayTime = 5.0f;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            배너광고_플러그인생성();
            // The plugin is created before the banner, so the account setup exists when the banner
            // is built.
            배너광고초기화();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (bDelayRun)
        {
            if (curDelayTime > maxDelayTime)
            {
                bDelayRun = false;
            }
            else
            {
                curDelayTime += Time.deltaTime;
            }
        }
    }

    public void 배너로드()
    {
        bannerAd.LoadAd();
    }

    public void 배너리프레쉬()
    {
        bannerAd.SetEnableAutoRefresh(true);
    }

    private void 배너광고_플러그인생성()
    {
        inmobiPluginBanner = new InMobiPlugin(BANNER_ACCOUNTID);
    }

    private void 배너광고초기화()
    {
        // The banner is requested at 320 by 50.
        bannerAd = new BannerAd(BANNER_AndroidPlacementId, 320, 50, 5);

        bannerAd.OnAdLoadSucceeded += this.BannerHandleOnAdLoadSucceeded;
        bannerAd.OnAdLoadFailed += this.BannerHandleAdLoadFailed;
        bannerAd.OnAdDisplayed += this.BannerHandleAdDisplayed;
        bannerAd.OnAdDismissed += this.BannerHandleAdDismissed;
        bannerAd.OnAdInteraction += this.BannerHandleAdInteraction;
        bannerAd.OnUserLeftApplication += this.BannerHandleUserLeftApplication;

        // LoadAd is called only after every handler is attached, so the result of this first load
        // reaches the listener methods.
        bannerAd.LoadAd();
    }

    
    #region 배너리스너


    public void BannerHandleOnAdLoadSucceeded(object sender, System.EventArgs args)
    {
    }

    public void BannerHandleAdLoadFailed(object sender, AdLoadFailedEventArgs args)
    {
    }

    public void BannerHandleAdDisplayed(object sender, System.EventArgs args)
    {
    }

    public void BannerHandleAdDismissed(object sender, System.EventArgs args)
    {
    }

    public void BannerHandleAdInteraction(object sender, AdInteractionEventArgs args)
    {
    }

    public void BannerHandleUserLeftApplication(object sender, System.EventArgs args)
    {
    }
    #endregion
}
