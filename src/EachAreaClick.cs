using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Click area of one cell. It keeps the owning EachAreaInfo so a click can be traced back to its
/// cell.
/// </summary>
public class EachAreaClick : MonoBehaviour
{
    public Image img; // EachAreaClick 이미지 컴포넌트

    private EachAreaInfo EachAreaInfoCS; // 부모로 잡을 오브젝트

    public EachAreaInfo EachAreaInfoCS_
    {
        get { return this.EachAreaInfoCS; }
    }

    /// <summary>
    /// EachAreaClick 초기화 설정
    /// </summary>
    /// <param name="pEachAreaInfo">EachAreaInfo 값을 받습니다</param>
    /// <param name="fWidthSize">가로 크기</param>
    /// <param name="fHeightSize">세로 크기</param>
    public void 초기화(EachAreaInfo pEachAreaInfo, float fWidthSize, float fHeightSize)
    {
        // 인자 값에 오는 pEachAreaInfo 값 대입
        this.EachAreaInfoCS = pEachAreaInfo;

        // 가로 크기와 세로 크기 대입
        img.rectTransform.sizeDelta = new Vector2(fWidthSize, fHeightSize);
    }
}
