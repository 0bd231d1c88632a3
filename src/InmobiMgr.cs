/*
 * Drives InMobi interstitial and banner ads on Android from Unity's frame loop. On Android, Start
 * creates a plugin and an ad object for each kind. Update then polls both each frame. For the
 * interstitial, it mirrors isReady() into bInterstitialAdReady and, while no ad is ready, requests
 * a load and waits up to maxDelayTime seconds before requesting again. For the banner, it loads
 * every maxBannerAdsDelayTime seconds unless the game's no-ads flag is set. The dismiss and
 * display-failure callbacks clear the interstitial wait so the next frame can request a fresh ad.
 */
using System;
using UnityEngine;
using InMobiAds.Api;


/// <summary>
/// Inmobi management.
/// </summary>
public class InmobiMgr : UnityEngine.MonoBehaviour {
		
	public AdsMgr AdsMgrCS;

	InMobiPlugin inmobiPlugin;
	InterstitialAd interstitialAd;
	/// <summary>
	/// True while an interstitial load request is pending; curDelayTime counts the seconds since
	/// that request.
	/// </summary>
	bool bDelayRun = false;
	float curDelayTime  = 0;
	bool bInterstitialAdReady = false;
	public InterstitialAd InterstitialAd_{get{ return interstitialAd; }}
	public bool bInterstitialAdReady_{get{return bInterstitialAdReady; }}

	string ACCOUNTID="YOUR_INMOBI_ACCOUNT_ID";
	string AndroidPlacementId="YOUR_INMOBI_INTERSTITIAL_PLACEMENT_ID";

	/// <summary>
	/// With 5 seconds, an ad that is still not ready once curDelayTime passes 5 clears bDelayRun,
	/// and the following frame issues a new request.
	/// </summary>
	float maxDelayTime = 5.0f;

	// 320 * 50 @ Banner
	InMobiPlugin inmobiPluginBanner;
	BannerAd bannerAd;
	string BANNER_ACCOUNTID="YOUR_INMOBI_BANNER_ACCOUNT_ID";
	string BANNER_AndroidPlacementId="YOUR_INMOBI_BANNER_PLACEMENT_ID";

	float curBannerAdsDelayTime = 0;
	/// <summary>
	/// Banner reload interval in seconds; with auto-refresh turned off below, this timer is the
	/// only thing that reloads the banner.
	/// </summary>
	float maxBannerAdsDelayTime = 60.0f;
	bool bBannerLoadOn = false;


#region APP_Global_func

	// Use this for initialization
	void Start () {

		if (Application.platform == RuntimePlatform.Android) {

			전면광고_플러그인생성();
			전면광고초기화();

			배너광고_플러그인생성();
			배너광고초기화();
			
		}
	}

	void 전면광고_플러그인생성()
	{
		inmobiPlugin  = new InMobiPlugin(ACCOUNTID);
	}

	// Update is called once per frame
	void Update () {
	
		if (Application.platform == RuntimePlatform.Android) {

			전면광고_업데이트();
			// The no-ads flag is read through the GameMgr singleton here, while the interstitial
			// check reads it through the AdsMgrCS field.
			배너광고_업데이트(GameMgr.GetInstance().AdsMgrCS.bNoAds_);
			
		}
	}
	
	void OnGUI()
	{		
	}





	string strAdd(string stra)
	{
		return stra;
	}
	
	
#endregion


#region 전면광고


	public void Btn_Request()
	{		
		interstitialAd.LoadAd();
	}





	/// <summary>
	/// Starts a load and arms the wait timer, so Update does not request again until the timer runs
	/// out or a callback resets it.
	/// </summary>
	public void 전면광고요청하기()
	{
		interstitialAd.LoadAd();

		curDelayTime = 0;
		bDelayRun = true;
	}




	/// <summary>
	/// Returns true only when the plugin and ad object exist and no-ads is off. A missing object is
	/// created during this call and false is returned, so a later call can succeed. With no-ads on,
	/// the ad count is also set to 0 through AdsMgrCS.
	/// </summary>
	public bool 전면광고가능유무()
	{
		if (inmobiPlugin == null) {
			전면광고_플러그인생성();
			return false;
		}
		if (interstitialAd == null) {
			전면광고초기화();
			return false;
		}
		if(AdsMgrCS.bNoAds_)
		{
			AdsMgrCS.ADS_COUNT_ = 0;
			AdsMgrCS.ADS_COUNT_세팅(AdsMgrCS.ADS_COUNT_);
			return false;
		}

		return true;
	}

	public void 전면광고요청전초기화()
	{
		curDelayTime = 0;
		bDelayRun = false;
	}

	public void 전면광고_업데이트()
	{
		if (inmobiPlugin == null) {
			return;
		}
		if (interstitialAd == null) {
			return;
		}

		// Readiness is polled every frame, so bInterstitialAdReady_ lags the plugin by at most one
		// frame.
		if(interstitialAd.isReady())
		{
			bInterstitialAdReady = true;
		}
		else
		{
			bInterstitialAdReady = false;

			if(bDelayRun)
			{
				if(curDelayTime > maxDelayTime)
				{
					bDelayRun = false;
				}
				else
				{
					curDelayTime += Time.deltaTime;
				}
			}
			else
			{
				전면광고요청하기();
			}
		}	
	}
	
	public void 전면광고초기화()
	{		
		interstitialAd = new InterstitialAd (AndroidPlacementId);
		interstitialAd.OnAdLoadSucceeded += HandleOnAdLoadSucceeded;
		interstitialAd.OnAdLoadFailed += HandleAdLoadFailed;
		interstitialAd.OnAdDisplayed += HandleAdDisplayed;
		interstitialAd.OnAdDismissed += HandleAdDismissed;
		interstitialAd.OnAdInteraction += HandleAdInteraction;
		interstitialAd.OnUserLeftApplication += HandleUserLeftApplication;
		interstitialAd.OnAdReceived += HandleAdReceived;
		interstitialAd.OnAdDisplayFailed += HandleAdDisplayFailed;
		interstitialAd.OnAdWillDisplay += HandleAdWillDisplay;

	}
	
	public void HandleOnAdLoadSucceeded(object sender, EventArgs args)
	{						
	}

	public void HandleAdLoadFailed(object sender, AdLoadFailedEventArgs args)
	{
	}

	public void HandleAdDisplayed(object sender, EventArgs args)
	{
	}

	public void HandleAdDismissed(object sender, EventArgs args)
	{				
		// Clearing bDelayRun makes the next Update request a replacement ad at once instead of
		// waiting.
		전면광고요청전초기화();
	}

	public void HandleAdInteraction(object sender, AdInteractionEventArgs args)
	{
	}

	public void HandleUserLeftApplication(object sender, EventArgs args)
	{
	}

	public void HandleAdReceived(object sender, EventArgs args)
	{
	}

	public void HandleAdWillDisplay(object sender, EventArgs args)
	{		
	}

	public void HandleAdDisplayFailed(object sender, EventArgs args)
	{		
		전면광고요청전초기화();
	}

	public void HandleRewardActionCompleted(object sender, AdRewardActionCompletedEventArgs args)
	{
	}




	public void Btn_Ads()
	{
		// If no ad is ready, this does nothing.
		if(interstitialAd.isReady())
		{
			interstitialAd.Show();
		}
		else {
		}
	}






#endregion


#region 배너

	private void 배너광고_플러그인생성()
	{
		inmobiPluginBanner  = new InMobiPlugin(BANNER_ACCOUNTID);
	}
	
	
	private void 배너광고초기화() 
	{
		bannerAd = new BannerAd(BANNER_AndroidPlacementId,320,50, AD_SIZE.BANNER);
		bannerAd.OnAdLoadSucceeded += BannerHandleOnAdLoadSucceeded;
		bannerAd.OnAdLoadFailed += BannerHandleAdLoadFailed;
		bannerAd.OnAdDisplayed += BannerHandleAdDisplayed;
		bannerAd.OnAdDismissed += BannerHandleAdDismissed;
		bannerAd.OnAdInteraction += BannerHandleAdInteraction;
		bannerAd.OnUserLeftApplication += BannerHandleUserLeftApplication;
		// Auto-refresh is turned off so that the Update timer alone decides when a new banner
		// loads.
		bannerAd.SetEnableAutoRefresh(false);

		
	}
	
	private void 배너광고_업데이트(bool NoAdsOn)
	{
		if (inmobiPluginBanner == null) {
			return;
		}
		
		if (bannerAd == null) {
			return;
		}

		if (NoAdsOn) 
		{
			// bBannerLoadOn makes DestroyAd run once per loaded banner rather than every frame
			// while no-ads stays on.
			if (bBannerLoadOn) 
			{
				bannerAd.DestroyAd();
				bBannerLoadOn = false;
			}
			return;
		}
		
		// The timer starts at 0, so the first banner loads only after 60 seconds have accumulated,
		// about 3600 frames at 60 fps. Loading then resets the timer to 0.
		if (curBannerAdsDelayTime > maxBannerAdsDelayTime) 
		{
			배너광고로드(); 
			bBannerLoadOn = true;
		} 
		else 
		{
			curBannerAdsDelayTime += Time.deltaTime;
		}
		
		
	}
	
	private void 배너광고로드()
	{
		bannerAd.LoadAd();
		curBannerAdsDelayTime = 0;
	}
	
	
	public void BannerHandleOnAdLoadSucceeded(object sender, EventArgs args)
	{						
	}
	
	public void BannerHandleAdLoadFailed(object sender, AdLoadFailedEventArgs args)
	{
	}
	
	public void BannerHandleAdDisplayed(object sender, EventArgs args)
	{
	}
	
	public void BannerHandleAdDismissed(object sender, EventArgs args)
	{				
	}
	
	public void BannerHandleAdInteraction(object sender, AdInteractionEventArgs args)
	{
	}
	
	public void BannerHandleUserLeftApplication(object sender, EventArgs args)
	{
	}

#endregion
	
	
}
