/*
 * Routes UI button presses through one switch keyed on 버튼이름 and throttles repeat presses. 버튼통합함수
 * raises isBtnRun, runs the handler for the name, then sets bDelayRun. FixedUpdate then
 * accumulates time and clears isBtnRun once just over 0.5 s has passed. BtnObj reads IsBtnRun_ and
 * drops presses that arrive in that window. Most handlers play a click sound; many start a
 * coroutine that waits 0.2–0.3 s and then switches scenes or popups through GameMgr's SceneCS,
 * SoundMgrCS, AdsMgrCS and other managers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class ButtonMgr : MonoBehaviour
{
	// 중복버튼클릭방지
	private bool isBtnRun = false;
	/// <summary>
	/// Read by callers before they dispatch; 버튼통합함수 itself does not check it.
	/// </summary>
	public bool IsBtnRun_ { get { return isBtnRun; } }
	private bool bDelayRun = false;
	private float fCurDelayTime = 0f;
	private float fMaxDelayTime = 0.5f;

	/// <summary>
	/// Time.deltaTime inside FixedUpdate is the fixed timestep, so the lock lasts a number of
	/// physics steps: with a 0.02 s step, roughly 26 steps before the total exceeds 0.5.
	/// </summary>
	void FixedUpdate()
	{
		if ( bDelayRun )
		{
			if ( fCurDelayTime > fMaxDelayTime )
			{
				bDelayRun = false;
				fCurDelayTime = 0f;
				isBtnRun = false;
			}
			else
			{
				fCurDelayTime += Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// pGameObj is optional for most cases because 버튼효과적용 ignores null. The 패키지선택하기 and 선택된스테이지
	/// cases, however, call GetComponent on it and need a real object. A name with no case only
	/// raises and arms the lock.
	/// </summary>
	public void 버튼통합함수( 버튼이름 emBtnName , GameObject pGameObj = null )
	{
		isBtnRun = true;
		switch ( emBtnName )
		{
			case 버튼이름.버튼없음:
				break;

			case 버튼이름.씬_스타트에서패키지로:
				버튼효과적용( pGameObj , 0.2f );
				StartCoroutine( 씬_스타트에서패키지로(pGameObj) );
				break;

			case 버튼이름.버튼_팝업옵션_사운드켜기:
				버튼효과적용( pGameObj , 0.2f );
				StartCoroutine( 버튼_팝업옵션_사운드켜기(pGameObj) );
				break;

			case 버튼이름.버튼_사운드조절:
				버튼효과적용( pGameObj , 0.2f );
				GameMgr.GetInstance().SoundMgrCS.버튼_사운드조절();
				break;

			case 버튼이름.버튼_팝업옵션_사운드OK:
				버튼효과적용( pGameObj , 0.2f );
				버튼_팝업옵션_사운드OK();
				break;

			case 버튼이름.버튼_하우투플레이팝업On:
				버튼효과적용( pGameObj , 0.2f );
				StartCoroutine( 버튼_하우투플레이팝업On(pGameObj) );
				break;

			case 버튼이름.버튼_하우투플레이팝업Off:
				GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
				GameMgr.GetInstance().HowToPlayCS.버튼_하우투플레이팝업Off();
				break;

			case 버튼이름.버튼_하우투플레이팝업_이전이미지로:
				버튼효과적용( pGameObj , 0.2f );
				GameMgr.GetInstance().HowToPlayCS.버튼_하우투플레이팝업_이전이미지로();
				break;

			case 버튼이름.버튼_하우투플레이팝업_다음이미지로:
				버튼효과적용( pGameObj , 0.2f );
				GameMgr.GetInstance().HowToPlayCS.버튼_하우투플레이팝업_다음이미지로();
				break;

			case 버튼이름.씬_스타트에서스토어로:
				버튼효과적용( pGameObj , 0.2f );
				StartCoroutine( 씬_스타트에서스토어로(pGameObj) );
				break;

			case 버튼이름.버튼_팝업_게임종료여부:
				버튼효과적용( pGameObj , 0.2f );
				StartCoroutine( 버튼_팝업_게임종료여부() );
				break;

			case 버튼이름.패키지선택하기:
				{
					ViewPackage ViewPackageCS = pGameObj.GetComponent<ViewPackage>();
					if ( ViewPackageCS )
						ViewPackageCS.패키지선택하기();
				}
				break;

			case 버튼이름.버튼_백_패키지선택에서_스타트화면으로:
				버튼_백_패키지선택에서_스타트화면으로();
				break;

			case 버튼이름.선택된스테이지:
				{
					StageButton StageButtonCS = pGameObj.GetComponent<StageButton>();
					if ( StageButtonCS )
						StageButtonCS.선택된스테이지();
				}
				break;

			case 버튼이름.버튼_백_스테이지선택에서_패키지화면으로:
				버튼_백_스테이지선택에서_패키지화면으로();
				break;

			case 버튼이름.버튼_백_플레이에서_스테이지선택화면으로:
				버튼_백_플레이에서_스테이지선택화면으로();
				break;

			case 버튼이름.버튼_팝업완료_다음게임:
				GameMgr.GetInstance().버튼_팝업_다음게임();
				break;

			case 버튼이름.버튼_팝업완료_다음_패키지:
				{
					GameMgr.GetInstance().버튼_팝업_다음_패키지();
				}
				break;

			case 버튼이름.버튼_팝업완료_다시하기:
				GameMgr.GetInstance().버튼_팝업_다시하기();
				break;

			case 버튼이름.버튼_이전게임으로:
				GameMgr.GetInstance().버튼_이전게임으로();
				break;

			case 버튼이름.버튼_다음게임으로:
				GameMgr.GetInstance().버튼_다음게임으로();
				break;

			case 버튼이름.버튼_다시하기:
				GameMgr.GetInstance().버튼_다시하기();
				break;

			case 버튼이름.버튼_힌트보기:
				버튼_힌트보기();
				break;

			case 버튼이름.버튼_광고팝업_광고창켜기:
				버튼_광고팝업_광고창켜기( pGameObj );
				break;

			case 버튼이름.버튼_광고팝업_광고창끄기:
				버튼_광고팝업_광고창끄기();
				break;

			case 버튼이름.버튼_광고팝업_광고보기:
				버튼_광고팝업_광고보기();
				break;

			case 버튼이름.버튼_백_스토어에서_스타트화면으로:
				버튼효과적용(pGameObj , 0.2f);
				StartCoroutine( 버튼_백_스토어에서_스타트화면으로() );
				break;
		}

		// Arming happens after the handler returns. Coroutine handlers have only run to their
		// first yield by then, so the 0.5 s window starts before their scene change.
		bDelayRun = true;
	}

	public void 버튼효과적용(GameObject pGameObj , float fTime)
	{
		if ( pGameObj == null )
			return;

		{
			// Two tweens run in sequence: a ping-pong ease up to 1.1 over fTime, then, after
			// fTime, a 0.1 s tween back to exactly 1.0 so the object ends at its normal scale.
			LeanTween.scale( pGameObj , new Vector3( 1.1f, 1.1f, 1.1f ), fTime ).setEase(LeanTweenType.pingPong);
			LeanTween.scale( pGameObj , new Vector3( 1.0f, 1.0f, 1.0f ), 0.1f).setDelay(fTime).setScale( 1.0f );
		}
	}

	public IEnumerator 씬_스타트에서패키지로(GameObject pGameObj)
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.3f );

		// Here the package view is rebuilt before the scene switch; the back button from stage
		// select switches first and rebuilds afterwards.
		GameMgr.GetInstance().PackageMgrCS.패키지정보뷰_재설정();
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬패키지 );
	}


	public IEnumerator 버튼_팝업옵션_사운드켜기(GameObject pGameObj)
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.3f );
		GameMgr.GetInstance().SceneCS.팝업_사운드팝업_온오프( true );
	}

	public void 버튼_팝업옵션_사운드OK()
	{
		// 현재 세팅된 사운드 값을 저장하고
		GameMgr.GetInstance().SoundMgrCS.사운드세팅값저장();

		// 사운드 팝업 out 팝업
		GameMgr.GetInstance().SceneCS.팝업_사운드팝업_온오프( false );
	}


	IEnumerator 버튼_하우투플레이팝업On(GameObject pGameObj)
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.3f );
		GameMgr.GetInstance().HowToPlayCS.버튼_하우투플레이팝업On();
	}
	
	public IEnumerator 씬_스타트에서스토어로(GameObject pGameObj)
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.3f );
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬스토어 );
		// The ad status text is refreshed after the store scene has been activated.
		GameMgr.GetInstance().SceneCS.광고변수상태문자출력();
	}

	public void 버튼_백_패키지선택에서_스타트화면으로()
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬스타트 );
	}

	public void 버튼_백_스테이지선택에서_패키지화면으로()
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬패키지 );
		GameMgr.GetInstance().PackageMgrCS.패키지정보뷰_재설정();
	}

	/// <summary>
	/// Waits 0.3 s after the click sound, then runs the StageButton on pGameObj if it has one. The
	/// 선택된스테이지 switch case calls the component directly, without this delay.
	/// </summary>
	IEnumerator 선택된스테이지(GameObject pGameObj)
	{
		// 게임화면으로 전환
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.3f );

		StageButton pStageButton = pGameObj.GetComponent<StageButton>();
		if ( pStageButton )
		{
			pStageButton.선택된스테이지();
		}
	}

	/// <summary>
	/// In order: the stage-select screen is set up, clicks are restricted, play data is cleared,
	/// and only then does the scene change.
	/// </summary>
	public void 버튼_백_플레이에서_스테이지선택화면으로()
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		GameMgr.GetInstance().스테이지선택화면_세팅();
		GameMgr.GetInstance().b클릭제한_ = true;
		GameMgr.GetInstance().플레이화면정보삭제();
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬스테이지 );
	}

	public void 버튼_힌트보기()
	{
		// A point is spent only when the balance is positive, so this path never takes HINT_POINT
		// below zero.
		if ( GameMgr.GetInstance().AdsMgrCS.HINT_POINT_ > 0 )
		{
			GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장(-1);
			GameMgr.GetInstance().힌트_찾기및적용();
		}
	}

	public IEnumerator 버튼_팝업_게임종료여부()
	{ 
		// 팝업 온하기
		GameMgr.GetInstance().SoundMgrCS.사운드플레이( em사운드타입.Click );
		yield return new WaitForSeconds( 0.2f );
		GameMgr.GetInstance().SceneCS.팝업_게임종료팝업_온오프( true );
	}


	public void 버튼_광고팝업_광고창켜기(GameObject pGameObj)
	{
		// b클릭제한_ stays true until 버튼_광고팝업_광고창끄기 clears it.
		GameMgr.GetInstance().b클릭제한_ = true;
		버튼효과적용( pGameObj , 0.2f );
		GameMgr.GetInstance().SceneCS.팝업_광고팝업_온오프( true );
	}

	public void 버튼_광고팝업_광고창끄기()
	{
		GameMgr.GetInstance().SceneCS.팝업_광고팝업_온오프( false );
		GameMgr.GetInstance().b클릭제한_ = false;
	}

	public void 버튼_광고팝업_광고보기()
	{
		// At or above the cap no ad is requested. Passing MAX_HINT_POINT adds it and then clamps
		// back to the cap, so the balance stays at MAX while it is re-saved and the label
		// refreshed.
		if ( GameMgr.GetInstance().AdsMgrCS.HINT_POINT_ >= (int)emDefine.MAX_HINT_POINT )
		{
			GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장( (int)emDefine.MAX_HINT_POINT );
			return;
		}

		GameMgr.GetInstance().UnityAdsMgrCS.광고보고_힌트포인트추가하기();
	}

	public IEnumerator 버튼_백_스토어에서_스타트화면으로()
	{
		GameMgr.GetInstance().SoundMgrCS.사운드플레이(em사운드타입.Click);
		yield return new WaitForSeconds( 0.3f );
		GameMgr.GetInstance().SceneCS.씬변화( SceneType.씬스타트 );
	}
}
