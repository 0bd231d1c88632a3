/*
 * Builds a fixed pool of 30 StageButton instances under buttonRoot and fills them from one stage
 * of the current package. 생성하기 must run before 초기화, because 초기화 indexes listStageButton from 0 to
 * 29. 초기화 hides the whole panel when the package or stage is missing or the stage has no games.
 * Otherwise it sets the stage type and number, refreshes the label, shows one button per game and
 * hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StageButtonCreate : MonoBehaviour
{
    public GameObject StageButtonObj;
    public GameObject buttonRoot;

    public Text txtStageName;

    private List<StageButton> listStageButton = new List<StageButton>();

    public StageType emStageType = StageType.스테이지4x4;

    private int stageNum = 1;

    private void Start()
    {

    }

    public void 생성하기()
    {
        StageButton button = null;
        // Calling this again appends another 30 buttons, but 초기화 only ever uses the first 30.
        for (int i = 0; i < 30; i++)
        {
            GameObject temp = Instantiate(StageButtonObj);
            temp.transform.SetParent(buttonRoot.transform);
            // SetParent keeps world position by default, which can change the local scale, so the
            // scale is reset to 1 afterwards.
            temp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            button = temp.GetComponent<StageButton>();

            listStageButton.Add(button);
        }
    }

    public void 초기화(int nIdx)
    {
        PackageInfomation packInfo = GameMgr.GetInstance().dataManagerCS.CurPackageInfo_;
        if(packInfo == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        // nIdx is a position in listStageInfomation_, not a stage number.
        StageInfomation info = packInfo.listStageInfomation_[nIdx];
        if(info == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        if (info.게임리스트전체수() <= 0 )
        {
            this.gameObject.SetActive(false);
            return;
        }

        emStageType = (StageType)info.StageType_;
        stageNum = info.StageNum_;

        스테이지UI세팅();

        // Games beyond the 30th get no button. For example, 12 games show buttons 0 to 11 and hide
        // buttons 12 to 29.
        for (int i = 0; i < 30; i++)
        {
            if(i < info.ListGameInfo_.Count)
            {
                listStageButton[i].gameObject.SetActive(true);
                // The button receives the game's GameNum_, not the loop index, so its label and
                // click lookup use the stored game number.
                listStageButton[i].버튼초기화(info, info.ListGameInfo_[i].GameNum_);
            }
            else
            {
                listStageButton[i].gameObject.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Renames the object and sets the label to the board size of emStageType, leaving both
    /// unchanged for a type not listed. The label color always comes from stageNum.
    /// </summary>
    public void 스테이지UI세팅()
    {
        switch (emStageType)
        {
            case StageType.스테이지4x4:
                this.gameObject.name = "4x4";
                txtStageName.text = "4x4";
                break;
            case StageType.스테이지5x5:
                this.gameObject.name = "5x5";
                txtStageName.text = "5x5";
                break;
            case StageType.스테이지6x6:
                this.gameObject.name = "6x6";
                txtStageName.text = "6x6";
                break;
            case StageType.스테이지7x7:
                this.gameObject.name = "7x7";
                txtStageName.text = "7x7";
                break;
            case StageType.스테이지8x8:
                this.gameObject.name = "8x8";
                txtStageName.text = "8x8";
                break;
            case StageType.스테이지9x9:
                this.gameObject.name = "9x9";
                txtStageName.text = "9x9";
                break;
        }

        txtStageName.color = GameColor.컬러값반환2(stageNum, 1.0f, 1.0f);
    }
}
