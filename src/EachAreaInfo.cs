using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Role of a cell within a numbered path. None is the starting state and hides the inner layers.
/// </summary>
public enum em인덱스위치 { Start, None, Center, End }

/// <summary>
/// One grid cell. Cells are numbered row by row, with maxWidthPos + 1 cells to a row, and neighbour
/// numbers are derived from that numbering.
/// </summary>
public class EachAreaInfo : MonoBehaviour
{
    // 현재 프리팹 정보값
    public GameObject AreaBackObj;
    public GameObject AreaClickObj;
    public GameObject AreaInnerBackObj;
    public GameObject AreaInnerFrontObj;
    public GameObject AreaInnerTextObj;

    // 바뀌는 숫자 갯수로 연결되는 오브젝트
    public GameObject ObjEachWidthConnect;
    public GameObject ObjEachHeidhtConnect;

    private ViewAreaBack pViewAreaBackCS;
    private EachAreaClick pEachAreaClickCS;
    private EachAreaInnerBack pEachAreaInnerBackCS;
    private EachAreaInnerFront pEachAreaInnerFrontCS;
    private EachAreaInnerText pEachAreaInnerTextCS;

    // EachConnect 정보 관리하는 리스트
    private List<EachAreaInfo> pListEachAreaInfoCS;
    private List<EachConnectInfo> pListEachConnectInfoCS;

    // 자료용 정보 변수들
    private float curStartPosX;
    private float curStartPosY;
    private float blockWidthSize;
    private float blockHeightSize;

    /// <summary>
    /// Grid coordinates start at 0. maxWidthPos and maxHeightPos are the last indices, not the
    /// counts.
    /// </summary>
    private int curWidthPos = 0; // 현재 widht 값 위치
    private int curHeightPos = 0; // 현재 height 값 위치
    private int maxWidthPos = 0; // width 값중 최대값
    private int maxHeightPos = 0; // height 값중 최대값

    // 자료용 변수들
    private int curAreaNum = -1;
    private em인덱스위치 CurEmPos = em인덱스위치.None;
    /// <summary>
    /// -1 marks an edge with no neighbour.
    /// </summary>
    private int connectLeft = -1;
    private int connectRight = -1;
    private int connectUp = -1;
    private int connectDown = -1;

    // 현재 CurAreaNum 값 가져가기
    public int CurAreaNum_
    {
        get { return curAreaNum; }
    }

    // 현재 인덱스 값 가져가기
    private int idxNum;
    public int IdxNum_
    {
        get { return idxNum; }
    }

    // 현재 인덱스 위치 가져가기
    public em인덱스위치 CurEmPos_
    {
        get { return CurEmPos; }
    }

    // 현재 bfs 탐색시 인덱스 값을 등록하여 저장
    private int curPosIdxNum;
    public int CurPosIdxNum_
    {
        get { return curPosIdxNum; }
        set { curPosIdxNum = value; }
    }

    // 현재 bfs 탐색시 인덱스 값을 등록하여 저장
    private int curConnectIdxNum;
    public int CurConnectIdxNum_
    {
        get { return curConnectIdxNum; }
        set { curConnectIdxNum = value; }
    }

    public int ConnectRight_
    {
        get { return connectRight; }
    }


    /// <summary>
    /// 자기자신 프리팹이 초기화 할 부분
    /// </summary>
    /// <param name="pListEachAreaInfo">위치 정보 관리하는 리스트</param>
    /// <param name="pListEachConnectInfo">연결 정보 관리하는 리스트</param>
    /// <param name="nAreaNum">현재 구역 번호 : 0번, 1번, 2번 ... 등 나타냅니다</param>
    /// <param name="fCurStartPosX">초기 위치 값 : width</param>
    /// <param name="fCurStartPosY">초기 위치 값 : height</param>
    /// <param name="fBlockWidthSize">가로 크기</param>
    /// <param name="fBlockHeightSize">세로 크기</param>
    public void 초기화(List<EachAreaInfo> pListEachAreaInfo, List<EachConnectInfo> pListEachConnectInfo, int nAreaNum, float fCurStartPosX, float fCurStartPosY, float fBlockWidthSize, float fBlockHeightSize)
    {
        // 인자에 들어온 리스트값을 가져온다
        this.pListEachAreaInfoCS = pListEachAreaInfo;
        this.pListEachConnectInfoCS = pListEachConnectInfo;

        // 인자에 들어온 값을 초기화한다
        this.curAreaNum = nAreaNum;
        this.curStartPosX = fCurStartPosX;
        this.curStartPosY = fCurStartPosY;
        this.blockWidthSize = fBlockWidthSize;
        this.blockHeightSize = fBlockHeightSize;
    }


    /// <summary>
    /// 자기자신 위치에 대한 정보들을 넣어줍니다
    /// </summary>
    /// <param name="nAreaNum">현재 구역 번호 : 0번, 1번, 2번 ... 등 나타냅니다</param>
    /// <param name="nCurWidthPos">width 현재 위치</param>
    /// <param name="nCurHeightPos">height 현재 위치</param>
    /// <param name="nMaxWidthPos">width 최대값</param>
    /// <param name="nMaxHeightPos">height 최대값</param>
    public void 위치설정(int nAreaNum, int nCurWidthPos, int nCurHeightPos, int nMaxWidthPos, int nMaxHeightPos)
    {
        // 인자에 들어온 값을 초기화한다
        this.curAreaNum = nAreaNum;
        this.curWidthPos = nCurWidthPos;
        this.curHeightPos = nCurHeightPos;
        this.maxWidthPos = nMaxWidthPos;
        this.maxHeightPos = nMaxHeightPos;

        // 연결을 설정한다.
        연결구조설정();
    }


    /// <summary>
    /// 연결 구조를 설정하는 함수
    /// </summary>
    private void 연결구조설정()
    {
        if (this.curWidthPos == 0)
        {
            this.connectLeft = -1;
        }
        else
        {
            this.connectLeft = this.curAreaNum - 1;
        }

        if (this.curWidthPos >= this.maxWidthPos)
        {
            this.connectRight = -1;
        }
        else
        {
            this.connectRight = this.curAreaNum + 1;
        }

        if (this.curHeightPos == 0)
        {
            this.connectUp = -1;
        }
        else
        {
            // One row back equals the row length, maxWidthPos + 1.
            this.connectUp = this.curAreaNum - (this.maxWidthPos + 1);
        }

        if (this.curHeightPos >= this.maxHeightPos)
        {
            this.connectDown = -1;
        }
        else
        {
            this.connectDown = this.curAreaNum + (this.maxWidthPos + 1);
        }
    }


    /// <summary>
    /// 각각의 에어리어 구역 생성 함수
    /// </summary>
    /// <param name="AreaBackRoot">부모로 넣어줄 오브젝트</param>
    /// <param name="eachWidthSize">각각의 가로 크기</param>
    /// <param name="eachHeightSize">각각의 세로 크기</param>
    public void 영역배경생성(GameObject AreaBackRoot, float eachWidthSize, float eachHeightSize)
    {
        GameObject obj = Instantiate(AreaBackObj);

        // 부모를 현재 참조 오브젝트로 설정한다.
        obj.transform.SetParent(AreaBackRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 - 이어야 한다.
        obj.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize, 0f);

        // 크기값 고정 초기화
        obj.transform.localScale = new Vector3(1f, 1f, 1f);

        // The sibling index is appended with no separator, so cell 1 at index 12 and cell 11 at
        // index 2 both get the name "EachAreaBack_112".
        obj.name = "EachAreaBack_" + this.curAreaNum.ToString() + obj.GetComponent<RectTransform>().GetSiblingIndex();

        // ViewAreaBack 클래스를 현재 영역값에 따라 GameObject 찾아서 컴포넌트 가져옵니다.
        pViewAreaBackCS = obj.GetComponent<ViewAreaBack>();

        pViewAreaBackCS.초기화(true, eachWidthSize, eachHeightSize);
    }

    public void 영역내부뒷면생성(GameObject pRoot, float eachWidthSize, float eachHeightSize)
    {
        GameObject obj = Instantiate(AreaInnerBackObj);

        // 부모를 현재 참조 오브젝트로 설정한다.
        obj.transform.SetParent(pRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 마이너스 이어야 한다.
        obj.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize, 0f);

        // 크기값 고정 초기화
        obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);

        // EachAreaInnerBack 클래스를 현재 영역값에 따라 GameObject 찾아서 컴포넌트 가져옵니다.
        pEachAreaInnerBackCS = obj.GetComponent<EachAreaInnerBack>();

        pEachAreaInnerBackCS.초기화(false, eachWidthSize, eachHeightSize);
    }

    public void 영역내부앞면생성(GameObject pRoot, float eachWidthSize, float eachHeightSize)
    {
        GameObject obj = Instantiate(AreaInnerFrontObj);

        // 부모를 현재 참조 오브젝트로 설정한다.
        obj.transform.SetParent(pRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 마이너스 이어야 한다.
        obj.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize, 0f);

        // 크기값 고정 초기화
        obj.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

        // EachAreaInnerFront 클래스를 현재 영역값에 따라 GameObject 찾아서 컴포넌트 가져옵니다.
        pEachAreaInnerFrontCS = obj.GetComponent<EachAreaInnerFront>();

        pEachAreaInnerFrontCS.초기화(false, eachWidthSize, eachHeightSize);
    }

    public void 영역내부텍스트생성(GameObject pRoot, float eachWidthSize, float eachHeightSize, int nWidthCount)
    {
        // Example: with 4 columns msBoxX is 1 and the number is raised 20 units; with 8 columns it
        // is raised 10.
        float msBoxX = (float)GameMgr.BASE_STAGE_TYPE / nWidthCount;
        float msBoxY = msBoxX * GameMgr.BASE_ADD_YPOS;

        GameObject obj = Instantiate(AreaInnerTextObj);

        // 부모를 현재 참조 오브젝트로 설정한다.
        obj.transform.SetParent(pRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 마이너스 이어야 한다.
        obj.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize + msBoxY, 0f);

        // 크기값 고정 초기화
        obj.transform.localScale = new Vector3(1f, 1f, 1f);

        // EachAreaInnerText 클래스를 현재 영역값에 따라 GameObject 찾아서 컴포넌트 가져옵니다.
        pEachAreaInnerTextCS = obj.GetComponent<EachAreaInnerText>();

        pEachAreaInnerTextCS.초기화(false, eachWidthSize, eachHeightSize);
    }

    /// <summary>
    /// 생성된 클릭 영역 위치 초기화 위한 함수
    /// </summary>
    /// <param name="AreaClickRoot">부모로 넣어줄 오브젝트</param>
    /// <param name="eachWidthSize">각각의 가로 크기</param>
    /// <param name="eachHeightSize">각각의 세로 크기</param>
    public void 클릭영역위치초기화(GameObject AreaClickRoot, float eachWidthSize, float eachHeightSize)
    {
        GameObject obj = Instantiate(AreaClickObj);

        // 부모를 현재 참조 오브젝트로 설정한다.
        obj.transform.SetParent(AreaClickRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 마이너스 이어야 한다.
        obj.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize, 0f);

        // 크기값 고정 초기화
        obj.transform.localScale = new Vector3(1f, 1f, 1f);

        obj.name = "AreaClick_" + this.curAreaNum.ToString() + obj.GetComponent<RectTransform>().GetSiblingIndex();

        // EachAreaClick 클래스를 현재 영역값에 따라 GameObject 찾아서 컴포넌트 가져옵니다.
        pEachAreaClickCS = obj.GetComponent<EachAreaClick>();

        pEachAreaClickCS.초기화(this, eachWidthSize, eachHeightSize);
    }

    /// <summary>
    /// 이 오브젝트의 부모와 위치, 크기, 이름을 초기화
    /// </summary>
    /// <param name="AreaInfoRoot">부모로 넣어줄 오브젝트</param>
    public void 오브젝트정보위치초기화(GameObject AreaInfoRoot)
    {
        // 부모를 현재 참조 오브젝트로 설정한다.
        gameObject.transform.SetParent(AreaInfoRoot.transform);

        // 위치값을 고정적으로 초기화
        // 가로에 생성할 위치 값을 더 가로값으로 이동하여 출력할 수 있도록 하면 된다.
        // 피봇의 형성 구조로 위치가 세팅되기 때문에 시작 부분에 생성을 시켜줄 존재가 없어 + 해줘야 한다.
        // 세로는 마이너스 이어야 한다.
        gameObject.transform.localPosition = new Vector3(this.curStartPosX + this.blockWidthSize, this.curStartPosY - this.blockHeightSize, 0f);

        // 크기값 고정 초기화
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        gameObject.name = "AreaInfo_" + this.curAreaNum.ToString();
    }


    /// <summary>
    /// 연결에 대한 위치를 조정하고 생성하는 함수
    /// </summary>
    /// <param name="pRoot">부모로 잡을 오브젝트</param>
    /// <param name="eachWidthSize">each 에어리어당 가로 크기</param>
    /// <param name="eachHeightSize">each 에어리어당 세로 크기</param>
    public void 연결생성및위치조정(GameObject pRoot, float eachWidthSize, float eachHeightSize)
    {
        if (this.curWidthPos < this.maxWidthPos)
        {
            // 연결 구조 생성
            this.연결생성(ConnectType.가로형, pRoot, eachWidthSize, eachHeightSize);
        }

        if (this.curHeightPos < this.maxHeightPos)
        {
            // 연결 구조 생성
            this.연결생성(ConnectType.세로형, pRoot, eachWidthSize, eachHeightSize);
        }
    }


    /// <summary>
    /// 실제 연결을 생성하는 함수
    /// </summary>
    /// <param name="emType">연결 구조 상 가로형인지 세로형인지에 대한 공용체</param>
    /// <param name="pRoot">부모로 잡을 오브젝트</param>
    /// <param name="eachWidthSize">each 에어리어당 가로 크기</param>
    /// <param name="eachHeightSize">each 에어리어당 세로 크기</param>
    private void 연결생성(ConnectType emType, GameObject pRoot, float eachWidthSize, float eachHeightSize)
    {
        // 가로형이면
        if (emType == ConnectType.가로형)
        {
            GameObject obj = Instantiate(ObjEachWidthConnect);

            // 부모를 현재 참조 오브젝트로 설정한다.
            obj.transform.SetParent(pRoot.transform);

            // 현재 연결 우측 값을 가져온다
            GameObject CSInfo = 정보관련오브젝트찾기(this.connectRight);

            // 참조 오브젝트의 각각 위치 값에서 current 영역의 우측 값의 평균으로 하는 위치로 이동해서 생성한다.
            obj.transform.localPosition = new Vector3((this.gameObject.transform.localPosition.x + CSInfo.transform.localPosition.x) / 2, this.gameObject.transform.localPosition.y, 0f);

            // 크기 고정
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            obj.name = "ConnectWidth_" + obj.GetComponent<RectTransform>().GetSiblingIndex();

            // 컴포넌트를 가져온다
            EachConnectInfo cs = obj.GetComponent<EachConnectInfo>();

            // 컴포넌트 초기화 부분
            cs.초기화(this.curAreaNum, ConnectType.가로형, this.curAreaNum, this.connectRight, eachWidthSize, eachHeightSize / 3);

            // 처음 생성은 꺼준다.
            cs.뷰설정(false);

            // 리스트에 현재 컴포넌트를 넣어준다.
            this.listEachConnectAreaInfo에_넣기(ref cs);
        }
        
        // 세로형이면
        else if (emType == ConnectType.세로형)
        {
            GameObject obj = Instantiate(ObjEachHeidhtConnect);

            // 부모를 현재 참조 오브젝트로 설정한다.
            obj.transform.SetParent(pRoot.transform);

            // 현재 연결 하단 값을 가져온다
            GameObject CSInfo = 정보관련오브젝트찾기(this.connectDown);

            // 참조 오브젝트의 각각 위치 값에서 current 영역의 하단 값의 평균으로 하는 위치로 이동해서 생성한다.
            obj.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, (this.gameObject.transform.localPosition.y + CSInfo.transform.localPosition.y) / 2, 0f);

            // 크기 고정
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            obj.name = "ConnectHeight_" + obj.GetComponent<RectTransform>().GetSiblingIndex();

            // 컴포넌트를 가져온다
            EachConnectInfo cs = obj.GetComponent<EachConnectInfo>();

            // 컴포넌트 초기화 부분
            cs.초기화(this.curAreaNum, ConnectType.세로형, this.curAreaNum, this.connectDown, eachWidthSize, eachHeightSize / 3);

            // 처음 생성은 꺼준다.
            cs.뷰설정(false);

            // 리스트에 현재 컴포넌트를 넣어준다.
            this.listEachConnectAreaInfo에_넣기(ref cs);
        }
    }


    /// <summary>
    /// 연결 가능한지에 대한 함수
    /// </summary>
    /// <param name="nAreaNum">each 에어리어 번호</param>
    /// <returns>연결 가능하면 true</returns>
    public bool 연결가능확인(int nAreaNum)
    {
        if (this.connectLeft == nAreaNum && this.connectLeft != -1)
        {
            return true;
        }
        else if (this.connectRight == nAreaNum && this.connectRight != -1)
        {
            return true;
        }
        else if (this.connectUp == nAreaNum && this.connectUp != -1)
        {
            return true;
        }
        else if (this.connectDown == nAreaNum && this.connectDown != -1)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// 영역 내부 클릭 색상 부분 처리 함수 텍스트 및 이미지 설정
    /// </summary>
    /// <param name="emIdxPos">인덱스 번호가 어느 부분에 놓여 있는지에 대한 공용체</param>
    /// <param name="nIdxNum">인덱스 번호</param>
    public void 내부영역_텍스트_이미지_세팅(em인덱스위치 emIdxPos, int nIdxNum)
    {
        idxNum = nIdxNum; // 인덱스 번호
        CurEmPos = emIdxPos; // 인덱스의 위치

        pEachAreaInnerBackCS.텍스트_및_이미지_세팅(emIdxPos, nIdxNum);
        pEachAreaInnerFrontCS.텍스트_및_이미지_세팅(emIdxPos, nIdxNum);
        pEachAreaInnerTextCS.텍스트_및_이미지_세팅(emIdxPos, nIdxNum);
    }

    /// <summary>
    /// Needs 내부영역_텍스트_이미지_세팅 to have run first, because it reuses the stored idxNum.
    /// </summary>
    public void 전구불OnOff(bool bOnOff)
    {
        pEachAreaInnerBackCS.이미지세팅(bOnOff, idxNum);
        pEachAreaInnerFrontCS.이미지세팅(bOnOff, idxNum);
    }

    /// <summary>
    /// Running maximum over the cells; a cell whose idxNum is 0 leaves the value unchanged.
    /// </summary>
    public int 보다큰값반환(int beforeVal)
    {
        if (idxNum != 0)
        {
            if (idxNum > beforeVal)
            {
                return idxNum;
            }
            else
            {
                return beforeVal;
            }
        }
        else
        {
            return beforeVal;
        }
    }

    public GameObject 정보관련오브젝트찾기(int nCurAreaNum)
    {
        // Null 체크
        if (this.pListEachAreaInfoCS == null)
            return null;

        // 카운트 체크
        if (this.pListEachAreaInfoCS.Count <= 0)
            return null;

        // 구역 번호가 같은 오브젝트를 찾아 반환
        return this.pListEachAreaInfoCS.Find(x => x.CurAreaNum_ == nCurAreaNum).gameObject;
    }


    /// <summary>
    /// EachConnectInfo 을 리스트에 넣어준다
    /// </summary>
    /// <param name="rEachConnectInfo">리스트에 넣을 EachConnectInfo</param>
    public void listEachConnectAreaInfo에_넣기(ref EachConnectInfo rEachConnectInfo)
    {
        this.pListEachConnectInfoCS.Add(rEachConnectInfo);
    }

    public void 영역배경이미지세팅(bool bView)
    {
        pViewAreaBackCS.이미지_세팅(bView);
    }

    /// <summary>
    /// Moving to the last sibling draws this object on top of the others under the same parent.
    /// </summary>
    public void 영역배경깊이세팅()
    {
        pViewAreaBackCS.gameObject.GetComponent<RectTransform>().SetAsLastSibling();
    }

    public void 영역클릭깊이세팅()
    {
        pEachAreaClickCS.gameObject.GetComponent<RectTransform>().SetAsLastSibling();
    }

    #region 클리어버전 게임 리스타트 용 코드
    // 영역배경 삭제하기
    private void 영역배경삭제하기()
    {
        Destroy(pViewAreaBackCS.gameObject);
        Destroy(pViewAreaBackCS);
    }

    // 영역내부뒷면 삭제하기
    private void 영역내부뒷면삭제하기()
    {
        Destroy(pEachAreaInnerBackCS.gameObject);
        Destroy(pEachAreaInnerBackCS);
    }

    // 영역내부앞면 삭제하기
    private void 영역내부앞면삭제하기()
    {
        Destroy(pEachAreaInnerFrontCS.gameObject);
        Destroy(pEachAreaInnerFrontCS);
    }

    // 영역내부텍스트 삭제하기
    private void 영역내부텍스트삭제하기()
    {
        Destroy(pEachAreaInnerTextCS.gameObject);
        Destroy(pEachAreaInnerTextCS);
    }

    // 영역클릭 삭제하기
    private void 영역클릭삭제하기()
    {
        Destroy(pEachAreaClickCS.gameObject);
        Destroy(pEachAreaClickCS);
    }

    // 모두 삭제하기
    public void 모두삭제하기()
    {
        this.영역배경삭제하기();
        this.영역내부뒷면삭제하기();
        this.영역내부앞면삭제하기();
        this.영역내부텍스트삭제하기();
        this.영역클릭삭제하기();

        this.AreaBackObj = null;
        this.AreaInnerBackObj = null;
        this.AreaInnerFrontObj = null;
        this.AreaInnerTextObj = null;
        this.AreaClickObj = null;
    }
    #endregion

    #region 게임 클리어 및 종료 조건 관련 함수들 모음
    /// <summary>
    /// 종료 조건 처리중 실패에 대한 조건에 대해 실패 애니메이션 처리용 함수
    /// </summary>
    public void 종료조건_실패애니메이션_작동()
    {
        this.pViewAreaBackCS.실패애니메이션작동();
    }

    #endregion
}
