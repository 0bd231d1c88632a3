/*
 * Manages a rewarded video button. While the play scene is active, FixedUpdate rechecks about once
 * a second whether the placement is ready and the shared AdsMgrCS still has views left, then sets
 * the button's interactable state. After an ad is shown, that recheck pauses for about 30 seconds.
 * 광고보고_힌트포인트추가하기 shows the ad and sets GameMgr's click limit. The callback 광고보상받기2 grants a hint
 * point on Finished and clears the click limit whatever the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsMgr : MonoBehaviour
{
    private float fMaxDelayTime = 1.0f;
    private float fCurDelayTime = 0.0f;
    private bool bAdsDelayRun = false;
    private float fAdsMaxDelayTime = 30.0f;
    private float fAdsCurDelayTime = 0.0f;

    private string APPID = "YOUR_UNITY_ADS_GAME_ID";
    private string PLACEMENTID = "rewardedVideo";

    public Button btnUnityAds;
    public DelayTime DelayTimeCS;

    private ShowOptions _ShowOpt2 = new ShowOptions();

    private void Start()
    {
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so both timers count physics
    /// steps. For example, with a 0.02 step the button is rechecked about every 51 steps.
    /// </summary>
    private void FixedUpdate()
    {
        if (GameMgr.GetInstance().SceneCS.CurSceneType_ == SceneType.씬플레이)
        {
            // During the ad cooldown the button stays disabled, as it was set when the ad was
            // shown.
            if (bAdsDelayRun == true)
            {
                if (fAdsCurDelayTime > fAdsMaxDelayTime)
                {
                    fAdsCurDelayTime = 0.0f;
                    bAdsDelayRun = false;
                }
                else
                {
                    fAdsCurDelayTime += Time.deltaTime;
                }
            }
            else
            {
                if (fCurDelayTime > fMaxDelayTime)
                {
                    fCurDelayTime = 0.0f;

                    if (광고가능확인())
                    {
                        if (GameMgr.GetInstance().AdsMgrCS.VIDEO_ADS_ABLE_COUNT_ > 0)
                        {
                            btnUnityAds.interactable = true;
                        }
                        else
                        {
                            btnUnityAds.interactable = false;
                        }
                    }
                    else
                    {
                        btnUnityAds.interactable = false;
                    }
                }
                else
                {
                    fCurDelayTime += Time.deltaTime;
                }
            }
        }
    }

    public void 광고정보초기화()
    {
        // The second argument false turns test mode off. The result callback is attached here, so
        // ads shown before this runs give no reward.
        Advertisement.Initialize(APPID, false);
        _ShowOpt2.resultCallback = 광고보상받기2;
    }

    private void 광고보상받기2(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    // A reward is granted only when DelayTimeCS is not already running, and a
                    // 7-second delay starts at once, so a second Finished result within that
                    // window grants nothing.
                    if(DelayTimeCS.IsDelayRun_ == false)
                    {
                        DelayTimeCS.딜레이시작(7.0f);
                        GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장(1);
                        GameMgr.GetInstance().AdsMgrCS.동영상출력후처리();
                        GameMgr.GetInstance().AdsMgrCS.동영상출력가능횟수출력();
                        GameMgr.GetInstance().AdsMgrCS.힌트보상후효과();
                    }
                }
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }

        // This runs for every result, so input is unblocked after a skip or failure as well.
        GameMgr.GetInstance().b클릭제한_ = false;
    }

    public void 광고보고_힌트포인트추가하기()
    {
        if (Advertisement.isSupported == false)
        {
            return;
        }
        else
        {
            // A tap before initialization only starts initialization, and a later tap is needed to
            // show an ad.
            if (Advertisement.isInitialized == false)
            {
                광고정보초기화();
                return;
            }

            if (GameMgr.GetInstance().AdsMgrCS.VIDEO_ADS_ABLE_COUNT_ > 0)
            {
                bool bReady = Advertisement.IsReady(PLACEMENTID);

                if (bReady)
                {
                    // The click limit is set before Show and cleared only in 광고보상받기2.
                    GameMgr.GetInstance().b클릭제한_ = true;
                    Advertisement.Show(PLACEMENTID, _ShowOpt2);
                    btnUnityAds.interactable = false;

                    fAdsCurDelayTime = 0.0f;
                    bAdsDelayRun = true;
                }
            }
        }
    }

    public bool 광고가능확인()
    {
        if (Advertisement.isSupported == false)
        {
            return false;
        }
        if (Advertisement.isInitialized == false)
        {
            return false;
        }

        return Advertisement.IsReady(PLACEMENTID);
    }
}
