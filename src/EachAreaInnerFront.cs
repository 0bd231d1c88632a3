/*
 * Sets the front image of one area cell according to its index position. Each state picks a scale,
 * a sprite from GameMgr's spArr and a color. 이미지세팅 later toggles the sprite and color between on
 * and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class EachAreaInnerFront : MonoBehaviour
{
    public Image img; // EachAreaInnerFront 이미지 컴포넌트
    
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

    public void 텍스트_및_이미지_세팅(em인덱스위치 emIdxPos, int nIdxNum)
    {
        // Start 상태 : 시작 부분일 경우
        if (emIdxPos == em인덱스위치.Start)
        {
            // Scale is applied to this transform, while visibility is toggled on img's GameObject.
            this.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            img.gameObject.SetActive(true);
            img.sprite = GameMgr.GetInstance().spArr[0];
            img.color = new Color(1f, 1f, 1f, 1f);
        }
        // End 상태 : 게임 종료 상태
        else if (emIdxPos == em인덱스위치.End)
        {
            this.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            img.gameObject.SetActive(true);
            img.sprite = GameMgr.GetInstance().spArr[4];
            img.color = new Color(1f, 0f, 0f, 1f);
        }
        // Center 상태 : 그 외에 남은 상태
        else if (emIdxPos == em인덱스위치.Center)
        {
            this.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            img.gameObject.SetActive(true);
            img.sprite = GameMgr.GetInstance().spArr[2];
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽OFF);
        }
        // None 상태 : 처음상태
        else if (emIdxPos == em인덱스위치.None)
        {
            // None only hides the image; scale, sprite and color keep their previous values.
            img.gameObject.SetActive(false);
        }
    }

    public void 이미지세팅(bool bOnOff, int nIdxNum)
    {
        // Changes only sprite and color, so an image hidden by None stays hidden and the scale set
        // by the last state is kept.
        if (bOnOff)
        {
            img.sprite = GameMgr.GetInstance().spArr[3];
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부앞쪽ON);
        }
        else
        {
            img.sprite = GameMgr.GetInstance().spArr[2];
            img.color = GameColor.컬러값반환3(nIdxNum, emUI유형.영역내부뒤쪽OFF);
        }
    }
}
