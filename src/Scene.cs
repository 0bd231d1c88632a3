/*
 * Switches between five screen roots and a set of popups in the game UI. 씬변화 records the new
 * SceneType, activates the screen object for each handled type and deactivates the other four. It
 * then hides every popup, including both completion variants through 팝업_종류변경. 팝업_종류변경 either hides
 * both completion popups or shows one variant with either its next-game or its next-package
 * button. 광고변수상태문자출력 shows GameMgr's no-ads flag as ON or OFF text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene : MonoBehaviour
{
    private SceneType curSceneType;

    public GameObject SceneStartObj;
    public GameObject ScenePackageObj;
    public GameObject SceneStageObj;
    public GameObject ScenePlayObj;
    public GameObject SceneStoreObj;

    public GameObject PopupExitYesNoObj;
    public GameObject PopupCompleteObj;
    public GameObject PopupCompleteType2Obj;
    public GameObject PopupSoundOnOffObj;
    public GameObject PopupAdsObj;

    public Button btnPopupNextGame;
    public Button btnPopupNextPackage;
    public Button btnPopupType2NextGame;
    public Button btnPopupType2NextPackage;
    public Button btnPopupType2NoAds;

    public Text txtNoAdsState;

    public SceneType CurSceneType_ { get { return curSceneType; } }

    public void 씬변화(SceneType emSceneType)
    {
        curSceneType = emSceneType;
        // A SceneType not listed below leaves the five objects as they were, but curSceneType and
        // the popups still change.
        switch (emSceneType)
        {
            case SceneType.씬스타트:
                SceneStartObj.SetActive(true);
                ScenePackageObj.SetActive(false);
                SceneStageObj.SetActive(false);
                ScenePlayObj.SetActive(false);
                SceneStoreObj.SetActive(false);
                break;
            case SceneType.씬패키지:
                SceneStartObj.SetActive(false);
                ScenePackageObj.SetActive(true);
                SceneStageObj.SetActive(false);
                ScenePlayObj.SetActive(false);
                SceneStoreObj.SetActive(false);
                break;
            case SceneType.씬스테이지:
                SceneStartObj.SetActive(false);
                ScenePackageObj.SetActive(false);
                SceneStageObj.SetActive(true);
                ScenePlayObj.SetActive(false);
                SceneStoreObj.SetActive(false);
                break;
            case SceneType.씬플레이:
                SceneStartObj.SetActive(false);
                ScenePackageObj.SetActive(false);
                SceneStageObj.SetActive(false);
                ScenePlayObj.SetActive(true);
                SceneStoreObj.SetActive(false);
                break;
            case SceneType.씬스토어:
                SceneStartObj.SetActive(false);
                ScenePackageObj.SetActive(false);
                SceneStageObj.SetActive(false);
                ScenePlayObj.SetActive(false);
                SceneStoreObj.SetActive(true);
                break;
        }

        // Every popup is closed on each screen change, so none carries over to the new screen.
        PopupExitYesNoObj.SetActive(false);       
        PopupCompleteObj.SetActive(false);
        PopupSoundOnOffObj.SetActive(false);
        PopupAdsObj.SetActive(false);

        // Passing true first hides both completion variants, and the other arguments are ignored.
        // Only this call hides PopupCompleteType2Obj on a screen change.
        팝업_종류변경(true, false, false, false);
    }

    /// <summary>
    /// Showing one variant does not hide the other, so call with bAllSetOff true first if the other
    /// might be open.
    /// </summary>
    public void 팝업_종류변경(bool bAllSetOff, bool bSetTypeOri, bool bNextGame, bool bPopupEnAbleAds)
    {
        if (bAllSetOff)
        {
            PopupCompleteObj.SetActive(false);
            PopupCompleteType2Obj.SetActive(false);
        }
        else
        {
            // bSetTypeOri true shows PopupCompleteObj; false shows PopupCompleteType2Obj.
            if (bSetTypeOri)
            {
                PopupCompleteObj.SetActive(true);
                if (bNextGame)
                {
                    btnPopupNextGame.gameObject.SetActive(true);
                    btnPopupNextPackage.gameObject.SetActive(false);
                }
                else
                {
                    btnPopupNextGame.gameObject.SetActive(false);
                    btnPopupNextPackage.gameObject.SetActive(true);
                }
            }
            else
            {
                PopupCompleteType2Obj.SetActive(true);
                if (bNextGame)
                {
                    btnPopupType2NextGame.gameObject.SetActive(true);
                    btnPopupType2NextPackage.gameObject.SetActive(false);
                }
                else
                {
                    btnPopupType2NextGame.gameObject.SetActive(false);
                    btnPopupType2NextPackage.gameObject.SetActive(true);
                }

                // bPopupEnAbleAds only affects the second variant, since only that popup has a
                // no-ads button.
                if (bPopupEnAbleAds)
                {
                    btnPopupType2NoAds.interactable = true;
                }
                else
                {
                    btnPopupType2NoAds.interactable = false;
                }
            }
        }
    }

    public void 팝업_게임종료팝업_온오프(bool bOnOff)
    {
        PopupExitYesNoObj.SetActive(bOnOff);
    }

    /// <summary>
    /// This toggles only the first completion variant, not PopupCompleteType2Obj.
    /// </summary>
    public void 팝업_게임완료후팝업_온오프(bool bOnOff)
    {
        PopupCompleteObj.SetActive(bOnOff);
    }

    public void 팝업_사운드팝업_온오프(bool bOnOff)
    {
        PopupSoundOnOffObj.SetActive(bOnOff);
    }

    public void 팝업_광고팝업_온오프(bool bOnOff)
    {
        PopupAdsObj.SetActive(bOnOff);
    }

    /// <summary>
    /// This reads the no-ads flag from GameMgr. Purchaser calls it each time it changes the flag,
    /// so the text follows purchases and restores.
    /// </summary>
    public void 광고변수상태문자출력()
    {
        if (GameMgr.GetInstance().AdsMgrCS.bNoAds_)
        {
            txtNoAdsState.text = "ON";
            txtNoAdsState.color = Color.green;
        }
        else
        {
            txtNoAdsState.text = "OFF";
            txtNoAdsState.color = Color.red;
        }
    }
}
