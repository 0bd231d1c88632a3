/*
 * Runs a grid path-drawing puzzle. Start loads package data, builds six reusable stage panels and
 * shows the first scene; Update then sends mouse or touch input to the path editors, but only
 * while the play scene is active and input is not locked. The path is kept in
 * listConnectAreaInfoCS and is seeded from the level's number-1 cell by 첫번째선택값지정하기. A new press
 * can cut the path back; a held drag can extend it to a reachable cell, and numbered cells are
 * accepted only in ascending order, tracked by curIdxNum against maxIdxNum. A level is won when
 * the path covers every grid cell. Previous, next, retry and hint handlers rebuild the path, and
 * b클릭제한 blocks input while they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class GameMgr : MonoBehaviour
{
    public const int BASE_FONT_SIZE = 60;
    public const int BASE_STAGE_TYPE = 4;
    public const float BASE_ADD_YPOS = 20f;

    /// <summary>
    /// Assigned in Start. GetInstance returns null to any caller that runs before this component's
    /// Start.
    /// </summary>
    private static GameMgr instance_;

    /// <summary>
    /// Component references set in the Inspector. The handlers below call into them directly, so
    /// each one must be assigned before the scene runs.
    /// </summary>
    public Scene SceneCS;
    public GameMapMgr GameMapMgrCS;
    public Flicker FlickerCS;
    public PackageMgr PackageMgrCS;
    public UnityAdsMgr UnityAdsMgrCS;
	public ButtonMgr ButtonMgrCS;
    public SoundMgr SoundMgrCS;
    public InmobiMgr InmobiMgrCS;
    public HowToPlay HowToPlayCS;
    public AdsMgr AdsMgrCS;
    public Evaluation EvaluationCS;

    /// <summary>
    /// Prefab handed to GameMapMgrCS.생성하기 each time a grid is built for a stage.
    /// </summary>
    public GameObject AreaInfoObj;

    // ===================================================

    private int selectedPackageNum = 0; // 지정한 패키지 순서 번호
    /// <summary>
    /// selectedStageNum and selectedGameNum are the keys used to look up StageInfomation and
    /// GameInfo through dataManagerCS. The level-change handlers update them together before
    /// relabelling the grid.
    /// </summary>
    private int selectedStageNum = 1;
    /// <summary>
    /// Sets the size label in 스테이지유형적용 and picks the hint step in 힌트_찾기및적용. It is assigned by
    /// casting pStageInfo.StageType_ whenever the stage changes.
    /// </summary>
    private StageType selectedEmStage = StageType.스테이지4x4;
    private int selectedGameNum = 0;

    /// <summary>
    /// Play-screen labels and the completion mark. They are refreshed by 스테이지유형적용, 게임번호적용 and
    /// 게임완료여부적용.
    /// </summary>
    public Text txtStageType;
    public Text txtGameNum;
    public Image imgGameComplete;

    /// <summary>
    /// On every AreaClick raycast hit, pBeforeAreaInfoCS is reassigned to the path's last cell, and
    /// pTempAreaInfoCS holds the cell under the pointer.
    /// </summary>
    private EachAreaInfo pBeforeAreaInfoCS;
    private EachAreaInfo pCurAreaInfoCS;
    private EachAreaInfo pTempAreaInfoCS;
    /// <summary>
    /// The player's path in connection order. Index 0 is the starting cell and the last entry is
    /// the path head. Input handling reads [Count - 1] and the level handlers read [0], so this
    /// list needs at least one cell whenever play input or a rebuild reaches those reads.
    /// </summary>
    private List<EachAreaInfo> listConnectAreaInfoCS = new List<EachAreaInfo>();
	/// <summary>
	/// Every cell of the current grid, filled by GameMapMgrCS.생성하기 and emptied by 영역정보리스트_모두삭제. A
	/// level counts as complete when the path holds as many entries as this list.
	/// </summary>
	private List<EachAreaInfo> listEachAreaInfoCS = new List<EachAreaInfo>();

    /// <summary>
    /// Highest cell number reached on the path so far. A numbered cell can only be joined when its
    /// IdxNum_ equals curIdxNum + 1.
    /// </summary>
    private int curIdxNum = 0;
    /// <summary>
    /// Count of numbered entries in the current game's ListNum_. Once curIdxNum reaches this value,
    /// drag input can add no more cells.
    /// </summary>
    private int maxIdxNum = 0;

    public Sprite[] spArr;
    public Sprite[] spNumberArr;
    public Sprite spStar;
    public Sprite spLock;

    /// <summary>
    /// Stage currently being played. It is null until a stage is chosen, and the navigation, retry
    /// and end handlers return early while it is null.
    /// </summary>
    private StageInfomation pStageInfo;
    /// <summary>
    /// Cached by 정보적용하기 and read by 게임완료여부적용 to decide whether the completion mark is shown.
    /// </summary>
    private GameInfo pCurGameInfo;

    // ===================================================

    public Button btnPrevGame;
    public Button btnNextGame;

    public DataManager dataManagerCS;

    /// <summary>
    /// While true, Update skips all input handling. Level-change handlers set it before tearing
    /// down or rebuilding and clear it as their last step. 종료조건체크 sets it on a win, and the popup
    /// buttons clear it.
    /// </summary>
    private bool b클릭제한;

    // ===================================================

    public GameObject ClickRoundObj;

    /// <summary>
    /// Transform of the path's last cell. ClickRoundObj is parked here when input is released or
    /// the pointer leaves the grid's vertical range.
    /// </summary>
    private Transform curFinalClickPos;
    /// <summary>
    /// Y of the latest pointer position, copied in 계속클릭 before the marker is moved there.
    /// </summary>
    private float clickRoundCurPosY;

    /// <summary>
    /// Update returns while IsDelayRun_ is true. The popup buttons start a 0.5 second delay, so
    /// input stays ignored for that long after a popup closes.
    /// </summary>
    public DelayTime delayTimeCS;

    // ===================================================

    private bool bFirstUpCheck;
    /// <summary>
    /// Hold this frame's and last frame's press state, so 클릭상태처리 can tell a new press from a held
    /// one.
    /// </summary>
    private bool bCurClickDown;
    private bool bPrevClickDown;

    // ===================================================

    List<StageButtonCreate> listStageButtonCreateCS = new List<StageButtonCreate>();

    public Text txtPackName;
    /// <summary>
    /// Prefab for a stage panel, instantiated six times in Start under stagePanalRoot.
    /// </summary>
    public GameObject stagePanalObj;
    public GameObject stagePanalRoot;

    public ScrollMove scrollMoveCS;

    // ===================================================

    public Canvas mycanvas;
    /// <summary>
    /// GraphicRaycaster of mycanvas. ped carries the latest pointer or touch position and is reused
    /// for every raycast instead of being rebuilt each frame.
    /// </summary>
    private GraphicRaycaster gr;
    private PointerEventData ped;

    public LangDataInfo langDataInfoCS;

    // ===================================================

    public static GameMgr GetInstance()
    {
        return instance_;
    }

    public int SelectedPackageNum_
	{
		get { return selectedPackageNum; }
        set { selectedPackageNum = value; }
    }

    public int SelectedStageNum_
    {
        get { return selectedStageNum; }
        set { selectedStageNum = value; }
    }

    public StageType SelectedEmStage_
    {
        get { return selectedEmStage; }
        set { selectedEmStage = value; }
    }

    public int SelectedGameNum_
	{
		get { return selectedGameNum; }
        set { selectedGameNum = value; }
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers read and can change the path directly.
    /// </summary>
    public List<EachAreaInfo> ListConnectAreaInfoCS_
	{
		get { return listConnectAreaInfoCS; }
	}

    public StageInfomation pStageInfo_
    {
        get { return pStageInfo; }
    }

    public List<EachAreaInfo> ListEachAreaInfoCS_
	{
		get { return listEachAreaInfoCS; }
	}

    public bool b클릭제한_
	{
		get { return b클릭제한; }
		set { b클릭제한 = value; }
	}

    // ===================================================
    // ===================================================

    // Use this for initialization
    void Start()
    {
        gr = mycanvas.GetComponent<GraphicRaycaster>();
        ped = new PointerEventData(null);

        // Set before the manager setup calls below run. Any of them that reach GameMgr through
        // GetInstance get this object rather than null.
        instance_ = this;
        
        UnityAdsMgrCS.광고정보초기화();

        langDataInfoCS.팩정보초기화();
        dataManagerCS.패키지세팅정보초기화();
        dataManagerCS.전부로드하기();

        // Loads pack data for the device language. The package count read right after sizes
        // PackageMgrCS.패키지생성, so the load has to come first.
        dataManagerCS.팩정보_로드하기(Application.systemLanguage);
        PackageMgrCS.패키지생성(dataManagerCS.ListPackageInfomation_.Count);

        GameObject ob = null;

        // Six stage panels are built once and reused. 스테이지선택화면_세팅 shows as many of them as the
        // package has stages and hides the rest, so a package can show at most six stages.
        for (int i = 0; i < 6; ++i)
        {
            ob = Instantiate(stagePanalObj);
            // SetParent keeps the world transform by default, which can leave an odd local scale
            // under a scaled canvas. Resetting localScale to 1 afterwards makes the panel take the
            // parent's scale.
            ob.transform.SetParent(stagePanalRoot.transform);
            ob.transform.localScale = new Vector3(1f, 1f, 1f);
            StageButtonCreate pStageCreateCS = ob.GetComponent<StageButtonCreate>(); 
            pStageCreateCS.생성하기();
            listStageButtonCreateCS.Add(pStageCreateCS);
        }

        dataManagerCS.저장데이터관련_초기화();
        dataManagerCS.락정보세팅();

        // The marker's own Flicker starts hidden; Update also deactivates the marker outside the
        // play scene.
        ClickRoundObj.GetComponent<Flicker>().상태설정(em깜빡임.안보이기);

        SceneCS.씬변화(SceneType.씬스타트);

        PackageMgrCS.패키지정보뷰_재설정();

        AdsMgrCS.광고변수카운트_로드();
        EvaluationCS.초기화();
        AdsMgrCS.힌트포인트_로드();
        AdsMgrCS.광고제거구매여부확인();
        AdsMgrCS.현재날짜존재확인_및_여러데이터세팅();
        SoundMgrCS.사운드세팅정보확인및초기화();
    }

    // ===================================================
    // ===================================================

    // Update is called once per frame
    void Update()
    {
        // Marker visibility follows the scene on every frame: it is off in the start, package and
        // stage scenes and on in the play scene. This runs before the input locks below, so it
        // still applies while input is blocked.
        switch (SceneCS.CurSceneType_)
        {
            case SceneType.씬스타트:
                ClickRoundObj.SetActive(false);
                break;
            case SceneType.씬패키지:
                ClickRoundObj.SetActive(false);
                break;
            case SceneType.씬스테이지:
                ClickRoundObj.SetActive(false);
                break;
            case SceneType.씬플레이:
                ClickRoundObj.SetActive(true);
                break;
        }

        // Input is ignored while a level change or win holds the lock, while the rating popup
        // runs, or while the post-popup delay runs.
        if (b클릭제한)
        {
            return;
        }

        if (EvaluationCS.bPopupRun_)
        {
            return;
        }

        if (delayTimeCS.IsDelayRun_)
        {
            return;
        }

        switch (SceneCS.CurSceneType_)
        {
            case SceneType.씬플레이:
                // In the Editor, mouse input is read even when the build target is mobile; on a
                // device, touch input is read. A non-editor desktop build reaches neither branch.
                if (Application.isEditor)
                {
                    PC로_클릭시();
                }
                else if (Application.isMobilePlatform)
                {
                    모바일로_터치시();
                }
                break;
        }
    }

    private void PC로_클릭시()
    {
        // GetButton is true on every frame the button is held. While dragging, the marker stays
        // visible and ped follows the cursor.
        if (Input.GetButton("Fire1"))
        {
            if (FlickerCS.EmFlickerState_ != em깜빡임.보이기)
            {
                FlickerCS.상태설정(em깜빡임.보이기);
            }

            // Cleared on each held frame, so the next release can start one delayed end check.
            bFirstUpCheck = false;

            ped.position = Input.mousePosition;
        }
        else if (Input.GetButtonUp("Fire1"))
        {
            curFinalClickPos = listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].gameObject.transform;
            ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);
            FlickerCS.상태설정(em깜빡임.깜빡임온);

            // Only the first release after a press starts 딜레이있는_종료조건체크. The flag stops a second
            // start before the next press, and 계속클릭 sets it itself when it has already run the end
            // check.
            if (bFirstUpCheck == false)
            {
                StartCoroutine(GameMgr.GetInstance().딜레이있는_종료조건체크());
                bFirstUpCheck = true;
            }
        }

        // The press state goes to 클릭상태처리 on every frame, down or up, so it can detect edges
        // against bPrevClickDown.
        if (Input.GetButton("Fire1"))
        {
            클릭상태처리(true);
        }
        else
        {
            클릭상태처리(false);
        }
    }

    private void 모바일로_터치시()
    {
        // Any number of touches counts as one press, and only the first touch's position is used
        // for raycasts.
        if (Input.touchCount > 0)
        {
            if (FlickerCS.EmFlickerState_ != em깜빡임.보이기)
            {
                FlickerCS.상태설정(em깜빡임.보이기);
            }

            bFirstUpCheck = false;

            ped.position = Input.GetTouch(0).position;
        }
        else if (Input.touchCount == 0)
        {
            curFinalClickPos = listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].gameObject.transform;
            Debug.Log("pos : " + curFinalClickPos.position);
            ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);
            Debug.Log("pos2 : " + ClickRoundObj.transform.position);
            FlickerCS.상태설정(em깜빡임.깜빡임온);

            if (bFirstUpCheck == false)
            {
                StartCoroutine(GameMgr.GetInstance().딜레이있는_종료조건체크());
                bFirstUpCheck = true;
            }
        }

        if (Input.touchCount > 0)
        {
            클릭상태처리(true);
        }
        else if (Input.touchCount == 0)
        {
            클릭상태처리(false);
        }
    }

    private void 클릭상태처리(bool bCurClick)
    {
        // A down edge (up last frame, down now) runs 첫번째클릭처리, a held press runs 계속클릭, and releases
        // or idle frames call neither. Example: frames up, down, down, up call 첫번째클릭처리 on frame 2
        // and 계속클릭 on frame 3.
        bCurClickDown = bCurClick;

        if (bPrevClickDown)
        {
            if (bCurClickDown)
            {
                계속클릭();
            }
        }
        else
        {
            if (bCurClickDown)
            {
                첫번째클릭처리();
            }
        }

        // Stored after the dispatch, so the next frame compares against this frame's state.
        bPrevClickDown = bCurClickDown;
    }

    private void 첫번째클릭처리()
    {
        // Raycasts the UI at the press position and handles each hit tagged AreaClick. This path
        // has no add branch, so a fresh press can only cut the path back to a cell already on it.
        List<RaycastResult> results = new List<RaycastResult>();
        gr.Raycast(ped, results);

        if (results.Count != 0)
        {
            GameObject go = null;

            for (int r = 0; r < results.Count; ++r)
            {
                go = results[r].gameObject;

                if (go.tag == "AreaClick")
                {
                    // The path's last cell is the reference for each hit, so this needs a
                    // non-empty path.
                    pBeforeAreaInfoCS = listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1];
                    // The hit object's EachAreaClick parent component supplies the EachAreaInfo of
                    // the cell under the pointer.
                    pTempAreaInfoCS = go.GetComponentInParent<EachAreaClick>().EachAreaInfoCS_;

                    // A missing cell on either side stops processing of the remaining raycast hits
                    // as well.
                    if (pBeforeAreaInfoCS == null || pTempAreaInfoCS == null)
                    {
                        return;
                    }

                    // 누르고 있으면 같은게 걸려서 되는게 없으니까 처리됨.
                    if (pBeforeAreaInfoCS.CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_)
                    {
                        continue; // (중요) return가 아닌 continue로 처리해야 결과 버튼까지 나옴.
                    }

                    // 지정한 번호로 불러온 pTempAreaInfoCS 가 최종 리스트 내에 존재하는 경우
                    if (listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_))
                    {
                        // 같은 영역일 경우 문제 생길 수 있으니 처리
                        if (listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_)
                        {
                            return;
                        }

                        // IndexOf finds the cell's position by reference. Example: with path
                        // [A,B,C,D], a press on B gives tempIdx 1; the loop removes D and then C,
                        // leaving [A,B].
                        int tempIdx = listConnectAreaInfoCS.IndexOf(pTempAreaInfoCS);

                        // Removes from the end downwards, so the entries still to be removed do
                        // not shift.
                        for (int i = listConnectAreaInfoCS.Count - 1; i > tempIdx; i--)
                        {
                            listConnectAreaInfoCS.RemoveAt(i);
                        }

                        SoundMgrCS.사운드플레이(em사운드타입.영역빼기);

                        // The highest IdxNum_ still on the path, starting from 1, becomes the new
                        // curIdxNum.
                        int pathMaxIdxNum = 1;

                        // Recounting over the whole remaining path, rather than stepping curIdxNum
                        // down, also handles a cut that removes several numbered cells at once.
                        for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
                        {
                            pathMaxIdxNum = listConnectAreaInfoCS[i].보다큰값반환(pathMaxIdxNum);
                        }

                        // 리스트 내 제일 마지막 연결 영역의 IdxNum_ 으로 처리
                        curIdxNum = pathMaxIdxNum;

                        // Connection images are redrawn from the shortened path before the lamps
                        // are updated.
                        GameMapMgrCS.연결이미지_모두출력();

                        // Only Center cells (numbers between the first and last) have a lamp state
                        // here. Each lamp is lit exactly when its area number is on the path.
                        for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                        {
                            if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                            {
                                bool bCheck = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                if (bCheck)
                                {
                                    listEachAreaInfoCS[i].전구불OnOff(true);
                                }
                                else
                                {
                                    listEachAreaInfoCS[i].전구불OnOff(false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    // 클릭하는 각각의 경우
    private void 계속클릭()
    {
        // The marker follows the pointer only while its y is within GameMapMgrCS's top and bottom
        // limits; both tests are strict, so a y equal to a limit still counts as inside. Outside,
        // the marker parks on the path's last cell and blinks. Example: with limits 200 and 1400,
        // y 1500 parks it.
        bool bView = true;

        clickRoundCurPosY = ped.position.y;

        if (GameMapMgrCS.TopPosYLimit_ < ped.position.y)
        {
            bView = false;
        }

        if (GameMapMgrCS.BottomPosYLimit_ > ped.position.y)
        {
            bView = false;
        }

        if (bView)
        {
            ClickRoundObj.SetActive(true);
            ClickRoundObj.transform.position = new Vector3(ped.position.x, clickRoundCurPosY, 0f);
        }
        else
        {
            curFinalClickPos = listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].gameObject.transform;
            ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);
            FlickerCS.상태설정(em깜빡임.깜빡임온);
        }

        // Raycasts like 첫번째클릭처리, but a held drag can also extend the path to a new cell.
        List<RaycastResult> results = new List<RaycastResult>();
        gr.Raycast(ped, results);

        if (results.Count != 0)
        {
            GameObject go = null;

            for (int r = 0; r < results.Count; ++r)
            {
                go = results[r].gameObject;

                if (go.tag == "AreaClick")
                {
                    pBeforeAreaInfoCS = listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1];
                    pTempAreaInfoCS = go.GetComponentInParent<EachAreaClick>().EachAreaInfoCS_;

                    if (pBeforeAreaInfoCS == null || pTempAreaInfoCS == null)
                    {
                        return;
                    }

                    // 누르고 있으면 같은게 걸려서 되는게 없으니까 처리됨.
                    if (pBeforeAreaInfoCS.CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_)
                    {
                        continue; // (중요) return가 아닌 continue로 처리해야 결과 버튼까지 나옴.
                    }

                    // 지정한 번호로 불러온 pTempAreaInfoCS 가 최종 리스트 내에 존재하는 경우
                    if (listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_))
                    {
                        // 같은 영역일 경우 문제 생길 수 있으니 처리
                        if (listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].CurAreaNum_ == pTempAreaInfoCS.CurAreaNum_)
                        {
                            return;
                        }

                        int tempIdx = listConnectAreaInfoCS.IndexOf(pTempAreaInfoCS);

                        // Dragging back only trims when the touched cell sits just before the
                        // head, so sliding back removes one cell per step. Touching an earlier
                        // path cell changes nothing but still recounts curIdxNum and redraws.
                        // Example: on [A,B,C,D], dragging onto C removes D; dragging onto A keeps
                        // all four.
                        if (tempIdx >= 0 && listConnectAreaInfoCS.Count > 1) // 0은 클릭해도, 증가 중간은 목록 갱신 처리 X
                        {
                            // 마지막 것이며, -2의 경우 (-1은 현재 클릭 이미지)
                            if (tempIdx == listConnectAreaInfoCS.Count - 2)
                            {
                                for (int i = listConnectAreaInfoCS.Count - 1; i > tempIdx; i--)
                                {
                                    listConnectAreaInfoCS.RemoveAt(i);
                                }

                                SoundMgrCS.사운드플레이(em사운드타입.영역빼기);
                            }

                            // Same recount as in 첫번째클릭처리, so curIdxNum matches the highest number
                            // left on the path.
                            int pathMaxIdxNum = 1;

                            for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
                            {
                                pathMaxIdxNum = listConnectAreaInfoCS[i].보다큰값반환(pathMaxIdxNum);
                            }

                            // 리스트 내 제일 마지막 연결 영역의 IdxNum_ 으로 처리
                            curIdxNum = pathMaxIdxNum;

                            GameMapMgrCS.연결이미지_모두출력();

                            for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                            {
                                if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                                {
                                    bool bCheck = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                    if (bCheck)
                                    {
                                        listEachAreaInfoCS[i].전구불OnOff(true);
                                    }
                                    else
                                    {
                                        listEachAreaInfoCS[i].전구불OnOff(false);
                                    }
                                }
                            }
                        }
                    }
                    else // 지정한 번호로 불러온 pTempAreaInfoCS 가 최종 리스트 내에 존재하지 않은 경우
                    {
                        // 마지막 연결 좌표에 위치한 AreaNum 으로 이동할 수 있는 (클릭하는) 영역인지 확인
                        bool bCheck = 이동가능확인하기(listConnectAreaInfoCS[listConnectAreaInfoCS.Count - 1].CurAreaNum_, pTempAreaInfoCS.CurAreaNum_);

                        if (bCheck)
                        {
                            // Once the last number has been joined, curIdxNum equals maxIdxNum and
                            // every later drag onto a new cell is ignored.
                            if (curIdxNum >= maxIdxNum)
                            {
                                return;
                            }

                            // pTempAreaInfoCS의 IdxNum_은 0으로 보내면 추가로 연결 가능, 그 외의 값은 순서에 따라 증가해야 함.
                            if (pTempAreaInfoCS.IdxNum_ != 0)
                            {
                                // A numbered cell is accepted only as the next number. Example:
                                // with curIdxNum 3, a cell numbered 4 joins and a cell numbered 5
                                // is ignored, leaving the path unchanged.
                                int tempIdxNum = curIdxNum + 1;

                                if (tempIdxNum == pTempAreaInfoCS.IdxNum_)
                                {
                                    // Joining the number equal to maxIdxNum ends the round. The
                                    // cell is added and the end check runs at once, whether or not
                                    // every cell is covered.
                                    if (tempIdxNum == maxIdxNum)
                                    {
                                        // ADS_COUNT_ and CurEvaluationCount_ rise by one for every
                                        // cell joined, here and in the other two add branches.
                                        AdsMgrCS.ADS_COUNT_++;
                                        EvaluationCS.CurEvaluationCount_++;
                                        listConnectAreaInfoCS.Add(pTempAreaInfoCS);

                                        // CurPosIdxNum_ records the number the cell took on the
                                        // path; for a numbered cell that is its own number.
                                        pTempAreaInfoCS.CurPosIdxNum_ = tempIdxNum;

                                        // CurConnectIdxNum_ is renumbered from 1 over the whole
                                        // path after each addition. Right after this loop, each
                                        // cell's value equals its position plus one.
                                        for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
                                        {
                                            listConnectAreaInfoCS[i].CurConnectIdxNum_ = (i + 1);
                                        }

                                        GameMapMgrCS.연결이미지_모두출력();

                                        for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                                        {
                                            if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                                            {
                                                bool bCheck2 = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                                if (bCheck2)
                                                {
                                                    listEachAreaInfoCS[i].전구불OnOff(true);
                                                }
                                                else
                                                {
                                                    listEachAreaInfoCS[i].전구불OnOff(false);
                                                }
                                            }
                                        }

                                        // curIdxNum now equals maxIdxNum, which also blocks
                                        // further additions through the check above.
                                        curIdxNum++;

                                        // The end check runs here directly, without the
                                        // half-second delay used on release, so the release
                                        // that follows starts no second check.
                                        bFirstUpCheck = true;
                                        종료조건체크();

                                        // If the last number was joined while cells remain
                                        // uncovered, the round is lost. The failure sound plays
                                        // and every cell not on the path runs its failure
                                        // animation. Example: on a 4x4 grid with 14 cells on the
                                        // path, the 2 left out animate, and 종료조건체크 found no win.
                                        if (listEachAreaInfoCS.Count > listConnectAreaInfoCS.Count)
                                        {
                                            SoundMgrCS.사운드플레이(em사운드타입.게임완료실패);

                                            List<EachAreaInfo> tempList = new List<EachAreaInfo>();
                                            bool bCheck3 = false;

                                            for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                                            {
                                                bCheck3 = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                                if (!bCheck3)
                                                {
                                                    tempList.Add(listEachAreaInfoCS[i]);
                                                }
                                            }

                                            for (int i = 0; i < tempList.Count; i++)
                                            {
                                                tempList[i].종료조건_실패애니메이션_작동();
                                            }

                                            tempList.Clear();
                                        }
                                    }
                                    else
                                    {
                                        // An intermediate number: the same bookkeeping as the
                                        // final number, but with the checkpoint sound and no end
                                        // check.
                                        SoundMgrCS.사운드플레이(em사운드타입.거점추가);

                                        AdsMgrCS.ADS_COUNT_++;
                                        EvaluationCS.CurEvaluationCount_++;
                                        listConnectAreaInfoCS.Add(pTempAreaInfoCS);

                                        pTempAreaInfoCS.CurPosIdxNum_ = tempIdxNum;

                                        for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
                                        {
                                            listConnectAreaInfoCS[i].CurConnectIdxNum_ = (i + 1);
                                        }

                                        GameMapMgrCS.연결이미지_모두출력();

                                        for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                                        {
                                            if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                                            {
                                                bool bCheck2 = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                                if (bCheck2)
                                                {
                                                    listEachAreaInfoCS[i].전구불OnOff(true);
                                                }
                                                else
                                                {
                                                    listEachAreaInfoCS[i].전구불OnOff(false);
                                                }
                                            }
                                        }

                                        curIdxNum++;
                                    }
                                }
                            }
                            else
                            {
                                // An unnumbered cell (IdxNum_ 0) can join at any point. It takes
                                // the current curIdxNum as its CurPosIdxNum_, and curIdxNum stays
                                // as it is. Example: after number 2, two blank cells in a row both
                                // store 2 until number 3 is joined.
                                SoundMgrCS.사운드플레이(em사운드타입.영역추가);

                                AdsMgrCS.ADS_COUNT_++;
                                EvaluationCS.CurEvaluationCount_++;
                                listConnectAreaInfoCS.Add(pTempAreaInfoCS);

                                pTempAreaInfoCS.CurPosIdxNum_ = curIdxNum;

                                for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
                                {
                                    listConnectAreaInfoCS[i].CurConnectIdxNum_ = (i + 1);
                                }

                                GameMapMgrCS.연결이미지_모두출력();

                                for (int i = 0; i < listEachAreaInfoCS.Count; i++)
                                {
                                    if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                                    {
                                        bool bCheck2 = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                                        if (bCheck2)
                                        {
                                            listEachAreaInfoCS[i].전구불OnOff(true);
                                        }
                                        else
                                        {
                                            listEachAreaInfoCS[i].전구불OnOff(false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void 정보적용하기()
    {
        // Labels every grid cell from the current game's ListNum_. Cells found there get their
        // number and a position kind; the rest get None and 0. Nothing is relabelled when the
        // stage or game does not exist, and pStageInfo is replaced only when the stage exists.
        int maxCount = listEachAreaInfoCS.Count;

        bool bCheckExist = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(selectedStageNum);

        if (bCheckExist)
        {
            pStageInfo = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(selectedStageNum);

            for (int i = 0; i < maxCount; i++)
            {
                bool bCheckGameExist = pStageInfo.게임정보_존재확인(selectedGameNum);

                if (bCheckGameExist)
                {
                    pCurGameInfo = pStageInfo.게임정보_정보반환(selectedGameNum);

                    // Cells are matched to entries by area number, not by list position.
                    bool bCheck = pCurGameInfo.ListNum_.Exists(x => x.AreaNumber == listEachAreaInfoCS[i].CurAreaNum_);

                    if (bCheck)
                    {
                        AreaNum mAreaNum = pCurGameInfo.ListNum_.Find(x => x.AreaNumber == listEachAreaInfoCS[i].CurAreaNum_);

                        // Number 1 is marked Start, the highest number (equal to the entry count)
                        // is marked End, and the rest are Center. Cells with no number get None
                        // and 0.
                        if (mAreaNum.IdxPos == 1)
                        {
                            // Example with five numbered entries: 1 is Start, 5 is End, and 2 to 4
                            // are Center. Start is tested first, so a game with a single entry
                            // marks it Start rather than End.
                            listEachAreaInfoCS[i].내부영역_텍스트_이미지_세팅(em인덱스위치.Start, mAreaNum.IdxPos);
                        }
                        else if (mAreaNum.IdxPos == pCurGameInfo.ListNum_.Count)
                        {
                            listEachAreaInfoCS[i].내부영역_텍스트_이미지_세팅(em인덱스위치.End, mAreaNum.IdxPos);
                        }
                        else
                        {
                            listEachAreaInfoCS[i].내부영역_텍스트_이미지_세팅(em인덱스위치.Center, mAreaNum.IdxPos);
                        }
                    }
                    else
                    {
                        listEachAreaInfoCS[i].내부영역_텍스트_이미지_세팅(em인덱스위치.None, 0);
                    }
                }
            }
        }
    }

    // 현재 선택된 StageType 텍스트를 수정한다.
    private void 스테이지유형적용()
    {
        // A StageType outside these six cases leaves the label text unchanged.
        switch (selectedEmStage)
        {
            case StageType.스테이지4x4:
                txtStageType.text = "4X4";
                break;
            case StageType.스테이지5x5:
                txtStageType.text = "5X5";
                break;
            case StageType.스테이지6x6:
                txtStageType.text = "6X6";
                break;
            case StageType.스테이지7x7:
                txtStageType.text = "7X7";
                break;
            case StageType.스테이지8x8:
                txtStageType.text = "8X8";
                break;
            case StageType.스테이지9x9:
                txtStageType.text = "9X9";
                break;
        }
    }

    private void 게임번호적용()
    {
        // The game number is shown as stored. Example: game 3 shows "Level 3", and game 0 shows
        // "Level 0".
        txtGameNum.text = "Level " + selectedGameNum.ToString();
    }

    private void 게임완료여부적용()
    {
        // Reads the cached pStageInfo and pCurGameInfo, so it reflects the last 정보적용하기 run. A
        // missing package, stage or game hides the mark.
        if (dataManagerCS.CurPackageInfo_ != null)
        {
            if (pStageInfo != null)
            {
                if (pCurGameInfo != null)
                {
                    if (pCurGameInfo.IsComplete_)
                    {
                        imgGameComplete.gameObject.SetActive(true);
                    }
                    else
                    {
                        imgGameComplete.gameObject.SetActive(false);
                    }
                }
                else
                {
                    imgGameComplete.gameObject.SetActive(false);
                }
            }
            else
            {
                imgGameComplete.gameObject.SetActive(false);
            }
        }
        else
        {
            imgGameComplete.gameObject.SetActive(false);
        }
    }

    private void 게임완료여부적용2()
    {
        // Looks the game up again from selectedStageNum and selectedGameNum instead of the cached
        // objects. The mark is hidden whenever the package, stage or game is missing.
        if (dataManagerCS.CurPackageInfo_ != null)
        {
            bool bCheckStage = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(selectedStageNum);

            if (bCheckStage)
            {
                StageInfomation pTempStageInfo = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(selectedStageNum);

                bool bCheckGame = pTempStageInfo.게임정보_존재확인(selectedGameNum);

                if (bCheckGame)
                {
                    GameInfo pTempCurGameInfo = pTempStageInfo.게임정보_정보반환(selectedGameNum);

                    if (pTempCurGameInfo.IsComplete_)
                    {
                        imgGameComplete.gameObject.SetActive(true);
                    }
                    else
                    {
                        imgGameComplete.gameObject.SetActive(false);
                    }
                }
                else
                {
                    imgGameComplete.gameObject.SetActive(false);
                }
            }
            else
            {
                imgGameComplete.gameObject.SetActive(false);
            }
        }
        else
        {
            imgGameComplete.gameObject.SetActive(false);
        }
    }
    // ===================================================
    // ===================================================

    public void 씬_패키지선택(int nSelectedPackageNum)
    {
        // The number is stored even when 현재패키지세팅 fails; in that case the scene stays where it is
        // and no panels are refreshed.
        selectedPackageNum = nSelectedPackageNum;

        bool bCheck = dataManagerCS.현재패키지세팅(selectedPackageNum);

        if (bCheck)
        {
            SceneCS.씬변화(SceneType.씬스테이지);

            스테이지선택화면_세팅();
            // Scrolling is reset after the panels have been shown or hidden for the new package.
            scrollMoveCS.초기화();
        }
    }

    // GameList 화면이 생성될 때 버튼에 스테이지-게임 번호를 전달하며 호출시킴.
    public void 씬_스테이지선택(int nStageNum, int nGameNum)
    {
        bool bCheck = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(nStageNum); // 현재 스테이지 순서 번호에 스테이지정보가 존재하는지 체크

        if (bCheck)
        {
           pStageInfo = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(nStageNum); // 해당 스테이지정보가 존재하면, pStageInfo에 스테이지정보를 담아둔다.
        }
        else
        {
            // A stage number with no stage data closes the application instead of opening play.
            Application.Quit();
            return;
        }

        SceneCS.씬변화(SceneType.씬플레이);

        // Stage number and type come from the stage record itself; only the game number comes from
        // the caller.
        selectedStageNum = pStageInfo.StageNum_;
        selectedEmStage = (StageType)pStageInfo.StageType_;
        selectedGameNum = nGameNum;

        ClickRoundObj.GetComponent<Flicker>().크기조절();

        // Each StageType builds a square grid of matching side into listEachAreaInfoCS. An unknown
        // type builds nothing.
        switch ((StageType)pStageInfo.StageType_)
        {
            case StageType.스테이지4x4:
                GameMapMgrCS.생성하기(4, 4, AreaInfoObj, listEachAreaInfoCS);
                break;
            case StageType.스테이지5x5:
                GameMapMgrCS.생성하기(5, 5, AreaInfoObj, listEachAreaInfoCS);
                break;
            case StageType.스테이지6x6:
                GameMapMgrCS.생성하기(6, 6, AreaInfoObj, listEachAreaInfoCS);
                break;
            case StageType.스테이지7x7:
                GameMapMgrCS.생성하기(7, 7, AreaInfoObj, listEachAreaInfoCS);
                break;
            case StageType.스테이지8x8:
                GameMapMgrCS.생성하기(8, 8, AreaInfoObj, listEachAreaInfoCS);
                break;
            case StageType.스테이지9x9:
                GameMapMgrCS.생성하기(9, 9, AreaInfoObj, listEachAreaInfoCS);
                break;
        }

        // Order matters: cells are labelled first, then 첫번째선택값지정하기 finds the number-1 cell and
        // seeds the path. Only after that can listConnectAreaInfoCS[0] be read to place the
        // marker.
        정보적용하기();

        if (pStageInfo != null)
        {
            첫번째선택값지정하기();
        }

        curFinalClickPos = listConnectAreaInfoCS[0].gameObject.transform;
        ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);

        스테이지유형적용();
        게임번호적용();
        게임완료여부적용();

        // Enables Prev and Next for the level just opened.
        게임존재확인_및_버튼활성설정(selectedStageNum, selectedGameNum);

        // 가장 마지막 처리값에서 풀어줌.
        b클릭제한 = false;
    }

    public void 버튼_게임종료YES()
    {
        Application.Quit();
    }

    public void 버튼_게임종료NO()
    {
        SoundMgrCS.사운드플레이(em사운드타입.Click);
        SceneCS.팝업_게임종료팝업_온오프(false);
    }

    // ===================================================
    // ===================================================

    public void 스테이지선택화면_세팅()
    {
        txtPackName.text = dataManagerCS.CurPackageInfo_.StrPackName_;
        txtPackName.color = dataManagerCS.CurPackageInfo_.PackColor_;

        int stageCount = dataManagerCS.CurPackageInfo_.listStageInfomation_.Count;

        // Example: a package with four stages activates panels 0 to 3, initialises each with its
        // index, and hides panels 4 and 5. Stages beyond the sixth get no panel.
        for (int i = 0; i < 6; i++)
        {
            if (i < stageCount)
            {
                listStageButtonCreateCS[i].gameObject.SetActive(true);
                listStageButtonCreateCS[i].초기화(i);
            }
            else
            {
                listStageButtonCreateCS[i].gameObject.SetActive(false);
            }
        }
    }

    // ===================================================
    // ===================================================

    public bool 이동가능확인하기(int nAreaNum, int connectAreaNum)
    {
        // 이동하고자 하는 AreaNum 번호의 EachAreaInfo 정보 가져오기
        EachAreaInfo pTemp = listEachAreaInfoCS.Find(x => x.CurAreaNum_ == nAreaNum);

        // 가져와서 확인하기
        return pTemp.연결가능확인(connectAreaNum);
    }

    /// <summary>
    /// Matches by value on CurAreaNum_. 가져오기 returns null when nothing matches (List.Find), so
    /// callers test 존재확인 first.
    /// </summary>
    public bool EachAreaInfo_존재확인(int nAreaNum)
    {
        return listEachAreaInfoCS.Exists(x => x.CurAreaNum_ == nAreaNum);
    }

    public EachAreaInfo EachAreaInfo_가져오기(int nAreaNum)
    {
        return listEachAreaInfoCS.Find(x => x.CurAreaNum_ == nAreaNum);
    }

    public void 첫번째선택값지정하기()
    {
        // Seeds a path with the number-1 cell, sets curIdxNum to 1 and sets maxIdxNum to the count
        // of numbered entries. The cell is appended, so callers clear listConnectAreaInfoCS first.
        // If the game or order 1 is missing, nothing changes.
        if (pStageInfo != null)
        {
            bool bCheck = pStageInfo.게임정보_존재확인(selectedGameNum);

            if (bCheck)
            {
                GameInfo mGameInfo = pStageInfo.게임정보_정보반환(selectedGameNum);

                bool bCheckNum = mGameInfo.순서_존재확인(1);

                if (bCheckNum)
                {
                    int firstNum = pStageInfo.게임정보_정보반환(selectedGameNum).순서로_영역번호찾기(1);

                    curIdxNum = 1;
                    // Example: a game with six numbered entries gives maxIdxNum 6, so drag input
                    // stops adding cells once number 6 is joined.
                    maxIdxNum = pStageInfo.게임정보_정보반환(selectedGameNum).ListNum_.Count;

                    if (EachAreaInfo_존재확인(firstNum))
                    {
                        pBeforeAreaInfoCS = EachAreaInfo_가져오기(firstNum);
                        pCurAreaInfoCS = pBeforeAreaInfoCS;

                        pBeforeAreaInfoCS.CurPosIdxNum_ = 1;
                        listConnectAreaInfoCS.Add(pBeforeAreaInfoCS);

                        // The starting cell counts toward the ad and rating counters like any cell
                        // joined by drag.
                        AdsMgrCS.ADS_COUNT_++;
                        EvaluationCS.CurEvaluationCount_++;
                    }
                    else
                    {
                        // Here curIdxNum and maxIdxNum are already set, but the path receives no
                        // cell.
                        Debug.Log("에러");
                    }
                }
            }
        }
    }

    // ==================================================================================
    // =================================== DEV PART =====================================
    // ==================================================================================

	private void 영역뒷면이미지세팅(bool bView)
	{
		// With true, each cell's background follows whether its area number is on the path; with
		// false, every cell's background is reset.
		if (bView)
		{
			bool bCheck = false;

			for (int i = 0; i < listEachAreaInfoCS.Count; i++)
			{
                bCheck = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

				if (bCheck)
				{
					listEachAreaInfoCS[i].영역배경이미지세팅(bCheck);
				}
				else
				{
					listEachAreaInfoCS[i].영역배경이미지세팅(bCheck);
				}
			}
		}
		else
		{
			for (int i = 0; i < listEachAreaInfoCS.Count; i++)
			{
				listEachAreaInfoCS[i].영역배경이미지세팅(false);
			}
		}
	}

	private void 컨넥트정보리스트_모두삭제()
	{
        listConnectAreaInfoCS.Clear();
	}

	private void 영역정보리스트_모두삭제()
	{
		// Walks from the end, so RemoveAt does not shift entries not yet visited. Each cell runs
		// its own cleanup before its GameObject is destroyed; Destroy takes effect at the end of
		// the frame, but the list entry is removed at once.
		for (int i = listEachAreaInfoCS.Count -1; i >= 0; i--)
		{
			listEachAreaInfoCS[i].모두삭제하기();
            Destroy(listEachAreaInfoCS[i].gameObject);
            listEachAreaInfoCS.RemoveAt(i);
        }

        listEachAreaInfoCS.Clear();
	}

	public void 플레이화면정보삭제()
	{
		// Tears down the play screen: path, connection objects, grid, then cells. After this
		// listEachAreaInfoCS is empty, so the callers rebuild the grid with GameMapMgrCS.생성하기
		// before relabelling.
		컨넥트정보리스트_모두삭제();
		GameMapMgrCS.연결오브젝트리스트_모두삭제();
		GameMapMgrCS.그리드리스트_모두삭제();
		영역정보리스트_모두삭제();
	}
    // ==================================================================================
    // ==================================================================================
    // ==================================================================================

    private void 게임존재확인_및_버튼활성설정(int curStageNum, int curGameNum)
    {
        // Prev turns on when game curGameNum - 1 exists in this stage, or else when the previous
        // stage exists and its last listed game exists. Next mirrors this with curGameNum + 1 and
        // the next stage's first listed game. Lock state is not consulted, so a button can be
        // enabled while its handler refuses a locked game.
        bool bPrevCheck = false;
        bool bNextCheck = false;

        bool bCheckPrev = false;
        bool bCheckNext = false;

        if (pStageInfo == null)
        {
            bPrevCheck = false;
            bNextCheck = false;
        }
        else
        {
            bPrevCheck = pStageInfo.게임정보_존재확인(curGameNum - 1);

            if (bPrevCheck)
            {
                bCheckPrev = true;
            }
            else
            {
                int prev = curStageNum - 1;
                bPrevCheck = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(prev);

                if (bPrevCheck)
                {
                    StageInfomation pTemp = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(prev);
                    // The previous stage's game is looked up by the GameNum_ of its last list
                    // entry, which requires that stage's game list to be non-empty.
                    bPrevCheck = pTemp.게임정보_존재확인(pTemp.ListGameInfo_[pTemp.ListGameInfo_.Count - 1].GameNum_);

                    if (bPrevCheck)
                    {
                        bCheckPrev = true;
                    }
                    else
                    {
                        bCheckPrev = false;
                    }
                }
                else
                {
                    bCheckPrev = false;
                }
            }

            bNextCheck = pStageInfo.게임정보_존재확인(curGameNum + 1);

            if (bNextCheck)
            {
                bCheckNext = true;
            }
            else
            {
                int next = curStageNum + 1;
                bNextCheck = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(next);

                if (bNextCheck)
                {
                    StageInfomation pTemp = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(next);
                    bNextCheck = pTemp.게임정보_존재확인(pTemp.ListGameInfo_[0].GameNum_);

                    if (bNextCheck)
                    {
                        bCheckNext = true;
                    }
                    else
                    {
                        bCheckNext = false;
                    }
                }
                else
                {
                    bCheckNext = false;
                }
            }
        }

        // ===============================================
        if (bCheckPrev)
        {
            btnPrevGame.enabled = true;
            // Enabled buttons get a plain white tint; disabled ones are dimmed to a quarter of
            // full brightness.
            btnPrevGame.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            btnPrevGame.enabled = false;
            btnPrevGame.GetComponent<Image>().color = new Color(0.25f, 0.25f, 0.25f);    
        }
            
        if (bCheckNext)
        {
            btnNextGame.enabled = true;
            btnNextGame.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            btnNextGame.enabled = false;
            btnNextGame.GetComponent<Image>().color = new Color(0.25f, 0.25f, 0.25f);
        }
    }

    // 이전 단계 게임으로 넘어가기
    public void 버튼_이전게임으로()
    {
        SoundMgrCS.사운드플레이(em사운드타입.Click);

        // =========================================

        if (dataManagerCS.CurPackageInfo_ == null)
        {
            return;
        }

        if (pStageInfo == null)
        {
            return;
        }

        // 0이 최소 (음수로 갈 수 없음.)
        if (pStageInfo.ListGameInfo_[0].GameNum_ == selectedGameNum)
        {
            // At the stage's first listed game, going back moves to the previous stage's last
            // listed game, but only if that game exists and is not locked. Crossing stages
            // rebuilds the whole grid, because the stage may have another size.
            int prevStageNum = pStageInfo.StageNum_ - 1;

            bool bCheck = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(prevStageNum);

            if (bCheck)
            {
                StageInfomation pTempStageInfo = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(prevStageNum);

                bool bCheckLastGame = pTempStageInfo.게임정보_존재확인(pTempStageInfo.ListGameInfo_[pTempStageInfo.ListGameInfo_.Count - 1].GameNum_);

                if (bCheckLastGame)
                {
                    GameInfo pTempGameInfo = pTempStageInfo.게임정보_정보반환(pTempStageInfo.ListGameInfo_[pTempStageInfo.ListGameInfo_.Count - 1].GameNum_);

                    if (pTempGameInfo.IsLock_)
                    {
                        return;
                    }

                    pStageInfo = pTempStageInfo;
                    selectedStageNum = pStageInfo.StageNum_;
                    selectedEmStage = (StageType)pStageInfo.StageType_;
                    selectedGameNum = pStageInfo.ListGameInfo_[pStageInfo.ListGameInfo_.Count - 1].GameNum_;

                    // Input is locked before the old grid is destroyed and is released only at the
                    // end of this method.
                    b클릭제한 = true;

                    플레이화면정보삭제();
                    // StageType_ is passed as both width and height of the new grid.
                    GameMapMgrCS.생성하기(pStageInfo.StageType_, pStageInfo.StageType_,
                    AreaInfoObj, listEachAreaInfoCS);
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            bool bCheckGame = pStageInfo.게임정보_존재확인(this.selectedGameNum - 1); // 해당 게임을 가져오기.

            if (!bCheckGame) // 그 이전의 게임이 존재하지 않을 경우
            {
                return;
            }

            GameInfo mGameInfo = pStageInfo.게임정보_정보반환(this.selectedGameNum - 1); // 해당 게임을 가져오기.

            if (mGameInfo.IsLock_)
            {
                return;
            }

            b클릭제한 = true;

            // Within one stage the grid is reused: only the path is cleared and backgrounds reset,
            // and the cells are relabelled below.
            this.selectedGameNum--;

            컨넥트정보리스트_모두삭제();
            영역뒷면이미지세팅(false);
        }

        // =========================================
        if (EvaluationCS.평가체크())
        {
            // Either the rating window opens or the ad manager decides whether to show an ad. Both
            // run before the new level is labelled.
            EvaluationCS.평가하기창띄우기();
        }
        else
        {
            AdsMgrCS.광고보여주기_유무결정_및_실행();
        }
        // =========================================

        정보적용하기();

        if (pStageInfo != null)
        {
            첫번째선택값지정하기();
        }

        // Redraws connections after the path has been reseeded with only the start cell.
        GameMapMgrCS.연결이미지_모두출력();

        // Reads index 0, so it needs the path seeded by 첫번째선택값지정하기 above.
        curFinalClickPos = listConnectAreaInfoCS[0].gameObject.transform;
        ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);
        // The marker size is adjusted after it is placed on the new start cell.
        ClickRoundObj.GetComponent<Flicker>().크기조절();

        스테이지유형적용();
        게임번호적용();
        게임완료여부적용();

        게임존재확인_및_버튼활성설정(selectedStageNum, selectedGameNum);

        // 가장 마지막 처리값에서 풀어줌.
        b클릭제한 = false;
    }

    // 다음 단계 게임으로 넘어가기
    public void 버튼_다음게임으로()
    {
        SoundMgrCS.사운드플레이(em사운드타입.Click);

        // =========================================
        if (dataManagerCS.CurPackageInfo_ == null)
        {
            return;
        }

        if (pStageInfo == null)
        {
            return;
        }
        // =========================================

        StageInfomation pTempStageInfo = null;

        // Mirrors 버튼_이전게임으로. At the stage's last listed game it moves to the next stage's first
        // listed game, if that exists and is not locked; otherwise it moves to selectedGameNum + 1
        // in the same stage.
        if (pStageInfo.ListGameInfo_[pStageInfo.ListGameInfo_.Count - 1].GameNum_ == selectedGameNum)
        {
            int nextStageNum = pStageInfo.StageNum_ + 1;

            bool bCheck = dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(nextStageNum);

            if (bCheck)
            {
                pTempStageInfo = dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(nextStageNum);

                bool bCheckFirstGame = pTempStageInfo.게임정보_존재확인(pTempStageInfo.ListGameInfo_[0].GameNum_);

                if (bCheckFirstGame)
                {
                    GameInfo pTempGameInfo = pTempStageInfo.게임정보_정보반환(pTempStageInfo.ListGameInfo_[0].GameNum_);

                    if (pTempGameInfo.IsLock_)
                    {
                        return;
                    }

                    pStageInfo = pTempStageInfo;
                    selectedStageNum = pStageInfo.StageNum_;
                    selectedEmStage = (StageType)pStageInfo.StageType_;
                    selectedGameNum = pStageInfo.ListGameInfo_[0].GameNum_;

                    // Locked before the grid teardown, released by the last line of this method.
                    b클릭제한 = true;

                    플레이화면정보삭제();
                    GameMapMgrCS.생성하기(pStageInfo.StageType_, pStageInfo.StageType_,
                    AreaInfoObj, listEachAreaInfoCS);
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            bool bCheckGame = pStageInfo.게임정보_존재확인(selectedGameNum + 1); // 해당 게임을 가져오기.

            if (!bCheckGame) // 그 다음의 게임이 존재하지 않을 경우
            {
                return;
            }
            // ================================================================

            GameInfo mGameInfo = pStageInfo.게임정보_정보반환(selectedGameNum + 1);

            if (mGameInfo.IsLock_)
            {
                return;
            }

            // ================================================================

            b클릭제한 = true;

            this.selectedGameNum++;

            컨넥트정보리스트_모두삭제();
            영역뒷면이미지세팅(false);
        }

        // =========================================
        if (EvaluationCS.평가체크())
        {
            EvaluationCS.평가하기창띄우기();
        }
        else
        {
            AdsMgrCS.광고보여주기_유무결정_및_실행();
        }
        // =========================================

        정보적용하기();

        if (pStageInfo != null)
        {
            첫번째선택값지정하기();
        }

        GameMapMgrCS.연결이미지_모두출력();

        curFinalClickPos = listConnectAreaInfoCS[0].gameObject.transform;
        ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);
        ClickRoundObj.GetComponent<Flicker>().크기조절();

        스테이지유형적용();
        게임번호적용();
        게임완료여부적용();

        게임존재확인_및_버튼활성설정(selectedStageNum, selectedGameNum);

        // 가장 마지막 처리값에서 풀어줌.
        b클릭제한 = false;
    }

    // 현재 단계 게임을 다시 하기
    public void 버튼_다시하기()
    {
        // Replays the current game on the same grid: the path is cleared, backgrounds are reset,
        // and cells are relabelled and reseeded. Unlike Prev and Next, it leaves the button states
        // and the marker size as they were.
        SoundMgrCS.사운드플레이(em사운드타입.Click);

        // =========================================
        if (dataManagerCS.CurPackageInfo_ == null)
        {
            return;
        }

        if (pStageInfo == null)
        {
            return;
        }
        // =========================================
        bool bCheckGame = pStageInfo.게임정보_존재확인(this.selectedGameNum);

        if (!bCheckGame)
        {
            return;
        }
        // =========================================
        b클릭제한 = true;

        컨넥트정보리스트_모두삭제();
        영역뒷면이미지세팅(false);

        if (EvaluationCS.평가체크())
        {
            EvaluationCS.평가하기창띄우기();
        }
        else
        {
            AdsMgrCS.광고보여주기_유무결정_및_실행();
        }
        // =========================================

        정보적용하기();

        if (pStageInfo != null)
        {
            첫번째선택값지정하기();
        }

        GameMapMgrCS.연결이미지_모두출력();

        curFinalClickPos = listConnectAreaInfoCS[0].gameObject.transform;
        ClickRoundObj.transform.position = new Vector3(curFinalClickPos.position.x, curFinalClickPos.position.y, 0f);

        스테이지유형적용();
        게임번호적용();
        게임완료여부적용();

        // 가장 마지막 처리값에서 풀어줌.
        b클릭제한 = false;
    }

    public bool 종료조건확인()
    {
        // Completion is judged by count alone. Drag additions reject area numbers already on the
        // path, so equal counts mean full cover. Example: a 5x5 grid needs 25 path entries.
        if (listEachAreaInfoCS.Count == listConnectAreaInfoCS.Count)
        {
            return true;
        }

        return false;
    }

    IEnumerator 딜레이있는_종료조건체크()
    {
        // Waits 0.5 seconds only when the board is already complete. 종료조건체크 counts again after the
        // wait, so a path cut during the wait cancels the win.
        if (GameMgr.GetInstance().종료조건확인())
        {
            yield return new WaitForSeconds(0.5f);
            GameMgr.GetInstance().종료조건체크();
        }
    }

    public void 종료조건체크()
    {
        // Does nothing unless the path covers every cell. On a win it locks input, plays the
        // success sound and saves completion before choosing the popup.
        if (listEachAreaInfoCS.Count == listConnectAreaInfoCS.Count)
        {
            b클릭제한 = true;

            SoundMgrCS.사운드플레이(em사운드타입.게임완료성공);

            // Completion is saved before the null checks below, so it is stored even when no popup
            // is chosen.
            dataManagerCS.완료데이터저장하기();

            // =======================

            if (dataManagerCS.CurPackageInfo_ == null)
            {
                return;
            }

            if (pStageInfo == null)
            {
                return;
            }

            // 마지막 게임인지 체크하기
            if (dataManagerCS.CurPackageInfo_.listStageInfomation_[dataManagerCS.CurPackageInfo_.listStageInfomation_.Count - 1].StageNum_ == pStageInfo.StageNum_)
            {
                // On the package's last stage and last listed game, the third popup flag is false;
                // everywhere else it is true. The second and fourth flags depend on the rating
                // check, the ad wait state and whether the Inmobi interstitial is ready.
                if (pStageInfo.ListGameInfo_[pStageInfo.ListGameInfo_.Count - 1].GameNum_ == selectedGameNum)
                {
                    // The rating check comes first, so a pending rating wins over a ready ad. The
                    // fourth flag is set only when an ad is waiting and the interstitial is ready.
                    if (EvaluationCS.평가체크())
                    {
                        SceneCS.팝업_종류변경(false, true, false, false);
                    }
                    else if (AdsMgrCS.광고대기상태확인())
                    {
                        if (GameMgr.GetInstance().InmobiMgrCS.bInterstitialAdReady_)
                        {
                            SceneCS.팝업_종류변경(false, false, false, true);
                        }
                        else
                        {
                            SceneCS.팝업_종류변경(false, true, false, false);
                        }
                    }
                    else
                    {
                        SceneCS.팝업_종류변경(false, true, false, false);
                    }
                }
                else
                {
                    if (EvaluationCS.평가체크())
                    {
                        SceneCS.팝업_종류변경(false, true, true, false);
                    }
                    else if (AdsMgrCS.광고대기상태확인())
                    {
                        if (GameMgr.GetInstance().InmobiMgrCS.bInterstitialAdReady_)
                        {
                            SceneCS.팝업_종류변경(false, false, true, true);
                        }
                        else
                        {
                            SceneCS.팝업_종류변경(false, true, true, false);
                        }
                    }
                    else
                    {
                        SceneCS.팝업_종류변경(false, true, true, false);
                    }
                }
            }
            else
            {
                // Any stage other than the last uses the same choice as a non-final game.
                if (EvaluationCS.평가체크())
                {
                    SceneCS.팝업_종류변경(false, true, true, false);
                }
                else if (AdsMgrCS.광고대기상태확인())
                {
                    if (GameMgr.GetInstance().InmobiMgrCS.bInterstitialAdReady_)
                    {
                        SceneCS.팝업_종류변경(false, false, true, true);
                    }
                    else
                    {
                        SceneCS.팝업_종류변경(false, true, true, false);
                    }
                }
                else
                {
                    SceneCS.팝업_종류변경(false, true, true, false);
                }
            }
        }
    }

    public void 버튼_게임완료팝업창끄기()
    {
        // Unlocks input but starts a 0.5 second delay, so Update keeps ignoring input briefly
        // after the popup closes.
        b클릭제한 = false;
        delayTimeCS.딜레이시작(0.5f);

        SceneCS.팝업_종류변경(true, false, false, false);
    }

    public void 버튼_팝업_다음게임()
    {
        // Input is unlocked first. 버튼_다음게임으로 locks and unlocks it again around its rebuild; if it
        // returns early, the finished board stays open with input unlocked.
        b클릭제한 = false;
        delayTimeCS.딜레이시작(0.5f);
        버튼_다음게임으로();
        SceneCS.팝업_종류변경(true, false, false, false);
    }

    public void 버튼_팝업_다음_패키지()
    {
        // Leaves play with no delay: it tears down the grid, refreshes the package view and
        // switches to the package scene before closing the popup.
        b클릭제한 = false;

        SoundMgrCS.사운드플레이(em사운드타입.Click);

        플레이화면정보삭제();
        PackageMgrCS.패키지정보뷰_재설정();
        SceneCS.씬변화(SceneType.씬패키지);

        SceneCS.팝업_종류변경(true, false, false, false);
    }

    public void 버튼_팝업_다시하기()
    {
        // Same as the next-game popup button, but replays the current game.
        b클릭제한 = false;
        delayTimeCS.딜레이시작(0.5f);
        버튼_다시하기();
        SceneCS.팝업_종류변경(true, false, false, false);
    }

    // 맞는 답이 연결되어지는 한도 내에서 차례로 지정함.
    public void 힌트_찾기및적용()
    {
        GameInfo pTempGameInfo = null;
        // The ref argument receives the stored GameInfo. Nothing happens when the stage or game is
        // not found.
        bool bCheck = dataManagerCS.존재확인체크_및_게임정보반환(selectedStageNum, selectedGameNum, ref pTempGameInfo);

        if (bCheck)
        {
            List<AreaNum> pListNum = pTempGameInfo.ListNum_;
            List<int> pListConnect = pTempGameInfo.ListConnectInfo_;

            int hintIdxNum = 0;

            bCheck = false;

            // Walks the player's path against the solution order in ListConnectInfo_ and stops at
            // the first mismatch. hintIdxNum becomes the IdxNum_ of the last matching cell found
            // in ListNum_. Example: path [7,8,12] against solution [7,8,9,...] matches 7 and 8 and
            // stops at 12.
            for (int i = 0; i < listConnectAreaInfoCS.Count; i++)
            {
                if(listConnectAreaInfoCS[i].CurAreaNum_ == pListConnect[i])
                {
                    bCheck = pListNum.Exists(x => x.AreaNumber == listConnectAreaInfoCS[i].CurAreaNum_);

                    if(bCheck)
                    {
                        hintIdxNum = listConnectAreaInfoCS[i].IdxNum_;
                    }
                }
                else
                {
                    break;
                }
            }

            // The stage size adds a fixed step from em힌트보기 to that number. A hint therefore
            // reveals the solution up to that many numbers past the player's correct prefix.
            switch (selectedEmStage)
            {
                case StageType.스테이지4x4:
                    hintIdxNum += (int)em힌트보기.스테이지4x4;
                    break;
                case StageType.스테이지5x5:
                    hintIdxNum += (int)em힌트보기.스테이지5x5;
                    break;
                case StageType.스테이지6x6:
                    hintIdxNum += (int)em힌트보기.스테이지6x6;
                    break;
                case StageType.스테이지7x7:
                    hintIdxNum += (int)em힌트보기.스테이지7x7;
                    break;
                case StageType.스테이지8x8:
                    hintIdxNum += (int)em힌트보기.스테이지8x8;
                    break;
                case StageType.스테이지9x9:
                    hintIdxNum += (int)em힌트보기.스테이지9x9;
                    break;
            }

            // Capped at the count of numbered entries, so the hint stops at the last number.
            if (hintIdxNum >= pListNum.Count)
            {
                hintIdxNum = pListNum.Count;
            }

            b클릭제한 = true;

            // The path is rebuilt from scratch along the solution, with input locked until the
            // redraw is done.
            컨넥트정보리스트_모두삭제();
            영역뒷면이미지세팅(false);
            EachAreaInfo pTempEachAreaInfo = null;

            // = = = = = = = = = = = = = = = = = = =
            curIdxNum = 1;

            // Adds solution cells in order until it reaches one whose IdxNum_ is at least
            // hintIdxNum. Blank cells take the current curIdxNum; numbered cells move curIdxNum to
            // their own number. Example: with hintIdxNum 4, the path follows the solution up to
            // the cell numbered 4.
            for (int i = 0; i < pListConnect.Count; i++)
            {
                pTempEachAreaInfo = listEachAreaInfoCS.Find(x => x.CurAreaNum_ == pListConnect[i]);

                // Area numbers in the solution that have no cell on this grid are skipped.
                if (pTempEachAreaInfo != null)
                {
                    if (pTempEachAreaInfo.IdxNum_ == 0)
                    {
                        pTempEachAreaInfo.CurPosIdxNum_ = curIdxNum;
                    }
                    else
                    {
                        if (pTempEachAreaInfo.IdxNum_ != curIdxNum)
                        {
                            curIdxNum = pTempEachAreaInfo.IdxNum_;
                            pTempEachAreaInfo.CurPosIdxNum_ = curIdxNum;
                        }
                    }

                    listConnectAreaInfoCS.Add(pTempEachAreaInfo);

                    if(pTempEachAreaInfo.IdxNum_ >= hintIdxNum)
                    {
                        break;
                    }
                }
            }
            // = = = = = = = = = = = = = = = = = = =

            GameMapMgrCS.연결이미지_모두출력();

            // Lamps are refreshed the same way as after a drag: each Center cell is lit only if it
            // is on the rebuilt path.
            for (int i = 0; i < listEachAreaInfoCS.Count; i++)
            {
                if (listEachAreaInfoCS[i].CurEmPos_ == em인덱스위치.Center)
                {
                    bCheck = listConnectAreaInfoCS.Exists(x => x.CurAreaNum_ == listEachAreaInfoCS[i].CurAreaNum_);

                    if (bCheck)
                    {
                        listEachAreaInfoCS[i].전구불OnOff(true);
                    }
                    else
                    {
                        listEachAreaInfoCS[i].전구불OnOff(false);
                    }
                }
            }

            // Unlocks input only after the rebuilt path is drawn.
            b클릭제한 = false;
        }
    }

    private void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event, and this call runs on each of
        // them.
        dataManagerCS.파일존재확인("1");
    }

    public void test광고구매()
    {
        // Sets the no-ads flag directly and refreshes the ad status text, without any purchase
        // step.
        AdsMgrCS.bNoAds_ = true;
        SceneCS.광고변수상태문자출력();
    }
}
