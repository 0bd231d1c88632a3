/*
 * Tracks ad-related counters and keeps them in PlayerPrefs. The first is an interstitial counter:
 * on Android, once it reaches 260, it shows the InmobiMgrCS interstitial. The second is a
 * hint-point balance capped at emDefine.MAX_HINT_POINT, and the third is a daily allowance of
 * video ad views. The load methods read stored values and clamp negatives to zero.
 * 현재날짜존재확인_및_여러데이터세팅 resets the video allowance when the day number changes, and every change to
 * hint points is saved and written to txtHintView. Other managers read and adjust the counters
 * through the underscore-suffixed properties.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdsMgr : MonoBehaviour
{
	public InmobiMgr InmobiMgrCS;

	private bool bNoAds = false;							// 확인하려는 계정이 광고 구매 했는가?

	/// <summary>
	/// Running counter. After an ad it is reduced by ADS_COUNT_MAX rather than reset, so any
	/// surplus carries over.
	/// </summary>
	private int ADS_COUNT = 0;							// 광고 카운트하는 갯수
	private const int ADS_COUNT_MAX = 260;			// 전면광고 뜨는 갯수

	// 힌트 보기 포인트
	private int HINT_POINT = 0;
	public Text txtHintView = null;
	public RectTransform btnHintObj = null;

	// 광고 보기 충전 카운트 갯수
	private int VIDEO_ADS_ABLE_COUNT = 0;
	public Text txtAdsAbleCount;

	#region getter & setter
	public bool bNoAds_
	{
		get { return bNoAds; }
		set { bNoAds = value; }
	}
	
	public int ADS_COUNT_
	{
		get { return ADS_COUNT; }
		set { ADS_COUNT = value; }
	}

	public int HINT_POINT_
	{
		get { return HINT_POINT; }
		set { HINT_POINT = value; }
	}

	public int VIDEO_ADS_ABLE_COUNT_
	{
		get { return VIDEO_ADS_ABLE_COUNT; }
		set { VIDEO_ADS_ABLE_COUNT = value; }
	}

	#endregion

	/// <summary>
	/// Runs on Android only. The interstitial is shown only when InmobiMgrCS allows it, the counter
	/// has reached ADS_COUNT_MAX and the ad reports ready. The counter is saved on every call,
	/// whether or not an ad was shown.
	/// </summary>
	public void 광고보여주기_유무결정_및_실행()
	{
		if ( Application.platform == RuntimePlatform.Android )
		{
			bool bInMobile = InmobiMgrCS.전면광고가능유무();
			if ( bInMobile && ADS_COUNT >= ADS_COUNT_MAX )
			{
				if ( InmobiMgrCS.InterstitialAd_.isReady() )
				{
					InmobiMgrCS.InterstitialAd_.Show();   						// 전면광고는 3, 4개  연속 계속 뜨게 할 수 있음
					// Subtracting keeps the surplus: a count of 275 becomes 15.
					ADS_COUNT -= ADS_COUNT_MAX;
				}
			}
			PlayerPrefs.SetInt( "AdsCount" , ADS_COUNT );
		}
	}

	/// <summary>
	/// Uses the same conditions as the show path but without the isReady check, so true here does
	/// not guarantee an ad appears. Always false off Android.
	/// </summary>
	public bool 광고대기상태확인()
	{
		if ( Application.platform == RuntimePlatform.Android )
		{
			bool bInMobile = InmobiMgrCS.전면광고가능유무();
			if ( bInMobile )
			{
				if ( ADS_COUNT >= ADS_COUNT_MAX )
				{
					return true;
				}
				return false;
			}
			return false;
		}
		return false;
	}

	public void 광고변수카운트_로드()
	{
		// 광고 갯수
		ADS_COUNT = PlayerPrefs.GetInt( "AdsCount" );
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run also lands here. Negative
		// stored values are clamped to 0 and written back.
		if ( ADS_COUNT <= 0 )
		{
			ADS_COUNT = 0;
			PlayerPrefs.SetInt( "AdsCount" , ADS_COUNT );
		}
	}

	/// <summary>
	/// Writes the stored value only; ADS_COUNT in memory is unchanged until the next load.
	/// </summary>
	public void ADS_COUNT_세팅( int nCount )
	{
		PlayerPrefs.SetInt( "AdsCount" , nCount );
	}

	public void 광고제거구매여부확인()
	{
		bNoAds = false;
	}

	/// <summary>
	/// The day number is whole days since DateTime.MinValue: total hours are truncated to an int,
	/// then divided by 24, so it advances at local midnight.
	/// </summary>
	public void 현재날짜존재확인_및_여러데이터세팅()
	{
		System.DateTime curDate = System.DateTime.Now;				// 현재 시간
		System.DateTime minDate = System.DateTime.MinValue;

		System.TimeSpan elapsedTime = (curDate - minDate);
		int totalHour = (int)elapsedTime.TotalHours;

		int days = totalHour/24;

		int oldDays = PlayerPrefs.GetInt( "SaveDay" );
		// A stored day of 0 or less, including a missing key, is treated as a first run and
		// handled like a new day.
		if ( oldDays <= 0 )
		{
			PlayerPrefs.SetInt( "SaveDay" , days );
			{
				// 동영상 광고는 총 누적 15번
				VIDEO_ADS_ABLE_COUNT = (int)emDefine.INIT_ADS_ABLE_POINT;
				PlayerPrefs.SetInt( "VideoAdsAbleCount" , VIDEO_ADS_ABLE_COUNT );
				// Hint points are topped up to INIT_HINT_POINT only when bNoAds is set, and never
				// lowered: a balance already above the initial value is kept.
				if ( bNoAds )
				{
					if ( HINT_POINT < (int)emDefine.INIT_HINT_POINT )
					{
						HINT_POINT = (int)emDefine.INIT_HINT_POINT;
					}
					PlayerPrefs.SetInt( "HintPoint" , HINT_POINT );
				}
			}
		}
		else if ( days > oldDays)
		{
			PlayerPrefs.SetInt( "SaveDay" , days );
			// 하루면 리셋
			{
				// 동영상 광고는 총 누적 15번
				VIDEO_ADS_ABLE_COUNT = (int)emDefine.INIT_ADS_ABLE_POINT;
				PlayerPrefs.SetInt( "VideoAdsAbleCount" , VIDEO_ADS_ABLE_COUNT );
				if ( bNoAds )
				{
					if ( HINT_POINT < (int)emDefine.INIT_HINT_POINT )
					{
						HINT_POINT = (int)emDefine.INIT_HINT_POINT;
					}
					PlayerPrefs.SetInt( "HintPoint" , HINT_POINT );
				}
			}
		}
		else
		{
			// Same day, or an earlier day if the clock went back: the stored video allowance is
			// kept, negatives are clamped to 0, and SaveDay is not rewritten.
			if ( PlayerPrefs.GetInt( "VideoAdsAbleCount" ) <= 0 )
			{
				PlayerPrefs.SetInt( "VideoAdsAbleCount" , 0 );
			}

			VIDEO_ADS_ABLE_COUNT = PlayerPrefs.GetInt( "VideoAdsAbleCount" );
		}

		// Labels are refreshed after every branch so the UI matches the values now in memory.
		힌트포인트출력();
		동영상출력가능횟수출력();
	}


	public void 힌트포인트_로드()
	{
		HINT_POINT = PlayerPrefs.GetInt( "HintPoint" );
		if ( HINT_POINT <= 0 )
		{
			HINT_POINT = 0;
			PlayerPrefs.SetInt( "HintPoint" , HINT_POINT );
		}

		힌트포인트출력();
	}

	/// <summary>
	/// calculate may be negative; spending a hint passes -1. Only the upper bound is clamped here,
	/// so MAX + 1 becomes MAX; 버튼_힌트보기 checks the balance before subtracting.
	/// </summary>
	public void 힌트포인트_세팅및저장( int calculate)
	{
		HINT_POINT = HINT_POINT + calculate;
		if ( HINT_POINT > (int)emDefine.MAX_HINT_POINT )
			HINT_POINT = (int)emDefine.MAX_HINT_POINT;

		PlayerPrefs.SetInt( "HintPoint" , HINT_POINT );
		
		힌트포인트출력();
	}

	void 힌트포인트출력()
	{
		txtHintView.text = "x"+HINT_POINT.ToString();
	}


	public void 동영상출력가능횟수출력()
	{
		txtAdsAbleCount.text = "AD   : "+VIDEO_ADS_ABLE_COUNT.ToString();
	}

	public void 동영상출력후처리()
	{
		// There is no lower bound and no label refresh here; the label changes on the next
		// 동영상출력가능횟수출력 call.
		VIDEO_ADS_ABLE_COUNT--;
		PlayerPrefs.SetInt( "VideoAdsAbleCount" , VIDEO_ADS_ABLE_COUNT );
	}

	/// <summary>
	/// Fades btnHintObj and its children to alpha 0 over 1.2 s and back, ping-ponging 3 times.
	/// </summary>
	public void 힌트보상후효과()
	{
		//	알파값 조절 깜빡임
		LeanTween.alpha( btnHintObj , 0.0f , 1.2f ).setRecursive(true).setLoopPingPong( 3 );
	}

	void 날짜계산()
	{
		{
			DateTime nextDay = new DateTime(2017, 3, 9, 0, 0, 0);
			DateTime prevDay = new DateTime(2017, 3, 8, 0, 0, 0);

			TimeSpan oneDay = nextDay - prevDay;
		}

		// 실제 계산
		{
			System.DateTime curDate = System.DateTime.Now;				// 현재 시간
			System.DateTime minDate = System.DateTime.MinValue;

			System.TimeSpan elapsedTime = (curDate - minDate);
			int totalHour = (int)elapsedTime.TotalHours;

			int curDays = totalHour/24;
			Debug.Log( "totalHour : " + totalHour );
			int curHours = totalHour%24;
			Debug.Log( "curHour : " + curHours );
			Debug.Log( "curDays : " + totalHour/24 );

			System.DateTime savedDate = new DateTime( 2017, 3, 8, 16, 0, 0 );

			TimeSpan sinceSaved = (curDate - savedDate);

			if ( sinceSaved.TotalHours >= 24f )
			{
				Debug.Log( "24up" );
			}
			else
			{
				Debug.Log( "24down" );
			}
		}
	}
}
