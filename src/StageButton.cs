/*
 * Represents one numbered game button in a stage grid. 버튼초기화 stores the stage number, type and
 * game number, tints the images by stage number through GameColor, and shows the lock or
 * completion badge. On click, 선택된스테이지 looks the stage and game up again in the current package
 * from GameMgr. It switches scenes only if the game exists and is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageButton : MonoBehaviour
{
    public Image ImgMain;
    public Image ImgInner;
    public Text viewText;
    public Image imgComplete;
    public Image imgLock;

    private int stageNum = 0;
    private int selectGameNum = 0;
    private StageType selectStageType = StageType.스테이지4x4;

    public void 선택된스테이지()
    {
        GameMgr.GetInstance().SoundMgrCS.사운드플레이(em사운드타입.Click);

        // If the stored stage number is not found in the current package, the application is asked
        // to quit rather than ignoring the click.
        bool bStage = GameMgr.GetInstance().dataManagerCS.CurPackageInfo_.스테이지정보_존재확인2(stageNum);
        if (bStage)
        {
            StageInfomation info = GameMgr.GetInstance().dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(stageNum);
            bool bGameNum = info.게임정보_존재확인(selectGameNum);
            if (bGameNum)
            {
                GameInfo gameInfo = info.게임정보_정보반환(selectGameNum);
                // A locked game ignores the click, although the click sound has already played.
                if (gameInfo.IsLock_)
                {
                    return;
                }

                GameMgr.GetInstance().씬_스테이지선택(stageNum, selectGameNum);
            }
            else
            {
                return;
            }
        }
        else
        {
            Application.Quit();
            return;
        }
    }

    public void 버튼초기화(StageInfomation pStageInfo, int nGameNum)
    {
        stageNum = pStageInfo.StageNum_;
        selectStageType = (StageType)pStageInfo.StageType_;
        selectGameNum = nGameNum;

        this.gameObject.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);

        viewText.text = nGameNum.ToString();
        bool bGameNum = pStageInfo.게임정보_존재확인(nGameNum);
        // If the game number is missing from the stage, only the text is updated, and the colors
        // and badges keep whatever they showed before.
        if (bGameNum)
        {
            GameInfo gameInfo = pStageInfo.게임정보_정보반환(nGameNum);
            ImgMain.color = GameColor.컬러값반환2(stageNum, 1.0f, 1.0f);
            ImgInner.color = GameColor.컬러값반환2(stageNum, 0.5f, 1.0f);

            // A locked game shows only the lock and hides the completion badge, even when
            // IsComplete_ is set.
            if (gameInfo.IsLock_ == true)
            {
                imgLock.gameObject.SetActive(true);
                imgLock.color = GameColor.컬러값반환2(stageNum, 1.0f, 1.0f);

                imgComplete.gameObject.SetActive(false);
            }
            else
            {
                imgLock.color = GameColor.컬러값반환2(stageNum, 1.0f, 1.0f);
                imgLock.gameObject.SetActive(false);

                if (gameInfo.IsComplete_)
                {
                    imgComplete.gameObject.SetActive(true);
                    imgComplete.color = GameColor.컬러값반환2(stageNum, 1.0f, 1.0f);
                }
                else
                {
                    imgComplete.gameObject.SetActive(false);
                }
            }
            
        }
    }
}
