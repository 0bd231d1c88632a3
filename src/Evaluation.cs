/*
 * Decides when to show a rating popup and records the player's answer. An outside counter, set
 * through CurEvaluationCount_, is checked by 평가체크 against a threshold that grows by 300 for each
 * earlier request. A true result leads to 평가하기창띄우기, and one of three button handlers then closes
 * the popup. The request count is kept in PlayerPrefs so 초기화 can restore it, while the completion
 * counter lives only in memory here.
 */
using UnityEngine;

public class Evaluation : MonoBehaviour {

    int curEvaluationCount = 0;                                //현재 완료수
    int EvaluationCheckCount = 300;                        //평가 요청하는 한계치 카운트
    public int CurEvaluationCount_    {    get { return curEvaluationCount; }   set{ curEvaluationCount = value;}  }
    bool bEvaluation = false;                                   //평가창을 열어본적이 있는지 체크
    int nCurEvaluationRequestCount = 0;         //현재 요청 횟수
    int nMaxEvaluationRequestCount = 100;   //최대 요청 횟수
    public GameObject PopupEvaluationObj;
    bool bPopupRun = false;
    public bool bPopupRun_  {   get { return bPopupRun; }   }
    string url = "https://play.google.com/store/apps/details?id=com.DorteNix.LightAndPowerLine";

    public bool 평가체크()
    {
        if (bEvaluation) return false;
        if (nCurEvaluationRequestCount >= nMaxEvaluationRequestCount) return false;
        // Example: after one earlier request the counter must reach 300 × 2 = 600, counted from 0
        // because opening the popup resets it.
        if( curEvaluationCount >= EvaluationCheckCount* (nCurEvaluationRequestCount+1) )
        {
            return true;
        }
        return false;
    }

    public void 평가하기창띄우기()
    {
        bPopupRun = true;
        curEvaluationCount = 0;
        nCurEvaluationRequestCount = nCurEvaluationRequestCount + 1;
        PlayerPrefs.SetInt("nCurEvaluationRequestCount", nCurEvaluationRequestCount);
        PopupEvaluationObj.SetActive(true);
    }

    public void 평가하러가기()
    {
        // Here and in 평가거부, adding the maximum pushes the saved count to at least 100, so 평가체크
        // returns false from then on, both now and after 초기화 reloads it.
        nCurEvaluationRequestCount = nCurEvaluationRequestCount + nMaxEvaluationRequestCount;
        bEvaluation = true;
        PlayerPrefs.SetInt("nCurEvaluationRequestCount", nCurEvaluationRequestCount);

        Application.OpenURL(url);
        PopupEvaluationObj.SetActive(false);
        bPopupRun = false;
    }

    public void 평가거부() {
        nCurEvaluationRequestCount = nCurEvaluationRequestCount + nMaxEvaluationRequestCount;
        PlayerPrefs.SetInt("nCurEvaluationRequestCount", nCurEvaluationRequestCount);
        PopupEvaluationObj.SetActive(false);
        bPopupRun = false;
    }

    public void 평가다음에()
    {
        PopupEvaluationObj.SetActive(false);
        bPopupRun = false;
    }
    

    public void 초기화()
    {
        nCurEvaluationRequestCount = PlayerPrefs.GetInt("nCurEvaluationRequestCount");
        if( nCurEvaluationRequestCount <= 0 )
        {
            PlayerPrefs.SetInt("nCurEvaluationRequestCount", 0);
        }
        if (nCurEvaluationRequestCount >= nMaxEvaluationRequestCount) bEvaluation = true;
    }
}
