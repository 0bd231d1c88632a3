using UnityEngine;
using UnityEngine.UI;

public class EachAreaInnerBack : MonoBehaviour
{
    public Image img; // EachAreaInnerBack 이미지 컴포넌트

    /// <summary>
    /// Size is set even when the image starts hidden, so showing it later needs no resize.
    /// </summary>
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
            img.gameObject.SetActive(true);
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽ON);
        }
        // End 상태 : 게임 종료 상태
        else if (emIdxPos == em인덱스위치.End)
        {
            img.gameObject.SetActive(true);
            img.color = new Color(1f, 1f, 1f, 1f);
        }
        // Center 상태 : 그 외에 남은 상태
        else if (emIdxPos == em인덱스위치.Center)
        {
            img.gameObject.SetActive(true);
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽OFF);
        }
        // None 상태 : 처음상태
        else if (emIdxPos == em인덱스위치.None)
        {
            img.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles only the colour. Visibility is left as 텍스트_및_이미지_세팅 set it.
    /// </summary>
    public void 이미지세팅(bool bOnOff, int nIdxNum)
    {
        if (bOnOff)
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽ON);
        else
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽OFF);
    }
}
