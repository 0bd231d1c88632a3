using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Link between two neighbouring cells, with frontAreaNum on the left or top and backAreaNum on the
/// right or bottom.
/// </summary>
public class EachConnectInfo : MonoBehaviour
{
    public Image ImgCenter; // 가운데 이미지

    private ConnectType emConnectType;
    private int connectNum = -1;
    private int frontAreaNum = -1;
    private int backAreaNum = -1;

    public int ConnectNum
    {
        get { return connectNum; }
    }

    public int FrontAreaNum_
    {
        get { return frontAreaNum; }
    }

    public int BackAreaNum_
    {
        get { return backAreaNum; }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 이 컴포넌트에 대한 초기화 부분
    /// </summary>
    /// <param name="nConnectNum">연결번호</param>
    /// <param name="emType">가로인지 세로인지에 대한 유형</param>
    /// <param name="nFrontAreaNum">앞의 에어리어 번호</param>
    /// <param name="nBackAreaNum">뒤의 에어리어 번호</param>
    /// <param name="fWidthSize">가로 크기</param>
    /// <param name="fHeightSize">세로 크기</param>
    public void 초기화(int nConnectNum, ConnectType emType, int nFrontAreaNum, int nBackAreaNum, float fWidthSize, float fHeightSize)
    {
        this.connectNum = nConnectNum;
        this.emConnectType = emType;
        this.frontAreaNum = nFrontAreaNum;
        this.backAreaNum = nBackAreaNum;

        // Widened by its own thickness so the bar overlaps both cells it joins.
        ImgCenter.rectTransform.sizeDelta = new Vector2(fWidthSize + fHeightSize, fHeightSize);
    }

    /// <summary>
    /// EachConnectInfo 갯수만큼 뷰를 설정한다
    /// </summary>
    /// <param name="bView">보여줄지 체크 : EachConnect 부분</param>
    public void 뷰설정(bool bView)
    {
        // 보여줄지 말지 여부
        if (bView)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// EachConnectInfo 색상 변경 함수 : 연결 색상 변경하는 부분
    /// </summary>
    public void 연결이미지설정()
    {
        // 연결 리스트에 대한 값을 가져온다
        List<EachAreaInfo> ListConnectInfo = GameMgr.GetInstance().ListConnectAreaInfoCS_;

        // 리스트 카운트 값 가져오기
        int nCount = ListConnectInfo.Count;

        // 카운트 체크
        if (nCount <= 1)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            // 카운트 값이 2 이상이다.
            for (int i = 0; i < nCount - 1; i++)
            {
                if (ListConnectInfo[i].CurAreaNum_ == frontAreaNum && ListConnectInfo[i + 1].CurAreaNum_ == backAreaNum)
                {
                    this.gameObject.SetActive(true);
                    ImgCenter.color = GameColor.컬러값반환3(ListConnectInfo[i].CurPosIdxNum_, emUI유형.영역내부뒤쪽ON);
                    return;
                }
                else if (ListConnectInfo[i].CurAreaNum_ == backAreaNum && ListConnectInfo[i + 1].CurAreaNum_ == frontAreaNum)
                {
                    this.gameObject.SetActive(true);
                    ImgCenter.color = GameColor.컬러값반환3(ListConnectInfo[i].CurPosIdxNum_, emUI유형.영역내부뒤쪽ON);
                    return;
                }
            }

            this.gameObject.SetActive(false);
        }
    }
}
