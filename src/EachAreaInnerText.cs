using UnityEngine;
using UnityEngine.UI;

public class EachAreaInnerText : MonoBehaviour
{
    public Image img; // EachAreaInnerText 이미지 컴포넌트

    public void 초기화(bool bView, float fWidthSize, float fHeightSize)
    {
        // 가로 크기와 세로 크기 대입
        img.rectTransform.sizeDelta = new Vector2(fWidthSize, fHeightSize);

        // 보여줄지 말지 여부
        if (bView)
        {
            img.gameObject.SetActive(true);
        }
        else
        {
            img.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 게임 내부에서 트리거를 공유하여 숫자에 대한 이미지 텍스트 색상 세팅에 대한 기능 함수
    /// </summary>
    /// <param name="emIdxPos">트리거에 대한 현재 상태</param>
    /// <param name="nIdxNum">현재 인덱스 번호</param>
    public void 텍스트_및_이미지_세팅(em인덱스위치 emIdxPos, int nIdxNum)
    {
        // Start 상태 : 시작 부분일 경우
        if (emIdxPos == em인덱스위치.Start)
        {
            img.gameObject.SetActive(false);
        }
        // End 상태 : 게임 종료 상태
        else if (emIdxPos == em인덱스위치.End)
        {
            img.gameObject.SetActive(false);
        }
        // Center 상태 : 그 외에 남은 상태
        else if (emIdxPos == em인덱스위치.Center)
        {
            this.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.gameObject.SetActive(true);
            // Offset by 2, so index 2 maps to spNumberArr[0]; an index below 2 would read outside
            // the array.
            img.sprite = GameMgr.GetInstance().spNumberArr[nIdxNum - 2];
        }
        // None 상태 : 처음상태
        else if (emIdxPos == em인덱스위치.None)
        {
            img.gameObject.SetActive(false);
        }
    }
}
