/*
 * Represents a package selection card; SelectedPackage_ must be set before anything else.
 * 패키지정보세팅하기 looks the package up, shows completed and total games, name, description and color,
 * then works out whether it is locked. A PackLockNum_ of 0 or less unlocks it. A value of 1
 * requires the previous package number to be fully complete, and any other value names the package
 * that must be complete. A click opens the package scene only when it is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewPackage : MonoBehaviour
{
    public Text packName;
    public Text packPlayCount;
    public Text packExplanation;
    public Image imgStarLock;

    private bool bPackLock = false;

    private int selectedPackage = 0;
    public int SelectedPackage_
    {
        get { return selectedPackage; }
        set { selectedPackage = value; }
    }

    public void 패키지선택하기()
    {
        // The click sound plays even when the package is locked.
        GameMgr.GetInstance().SoundMgrCS.사운드플레이(em사운드타입.Click);

        if (bPackLock == false)
        {
            GameMgr.GetInstance().씬_패키지선택(selectedPackage);
        }
    }

    public void 패키지정보세팅하기()
    {
        //이 패키지에 대한 완료 갯수, 전체 갯수를 가져온다.
        bool bIsExistPackageData = GameMgr.GetInstance().dataManagerCS.패키지_존재확인(selectedPackage);
        // If the package is missing, the texts and icon are left unchanged and bPackLock keeps its
        // previous value.
        if (bIsExistPackageData)
        {
            int curCompleteGameCount = 0;
            int totalGameCount = 0;

            PackageInfomation pInfo = GameMgr.GetInstance().dataManagerCS.패키지_정보반환(selectedPackage);
            pInfo.전체게임수반환(ref curCompleteGameCount, ref totalGameCount);

            packPlayCount.text = curCompleteGameCount.ToString() + " / " + totalGameCount.ToString();

            packName.text = pInfo.StrPackName_;
            packExplanation.text = pInfo.StrPackExplanation_;
            packName.color = pInfo.PackColor_;

            패키지락상태적용(pInfo.PackLockNum_);
        }
    }

    public void 패키지락상태적용(int nPackLockNum)
    {
        if (nPackLockNum <= 0)
        {
            bPackLock = false;
        }
        else if (nPackLockNum == 1)
        {
            // 전 패키지가 있는지 확인하고, 있으면 해당 패키지가 완료상태인지 확인
            bool bIsExistPackageData = GameMgr.GetInstance().dataManagerCS.패키지_존재확인(selectedPackage - 1);
            if (bIsExistPackageData)
            {
                int curCompleteGameCount = 0;
                int totalGameCount = 0;
                PackageInfomation pInfo = GameMgr.GetInstance().dataManagerCS.패키지_정보반환(selectedPackage - 1);
                pInfo.전체게임수반환(ref curCompleteGameCount, ref totalGameCount);

                // Completed must reach the total. For example, 30/30 unlocks and 29/30 locks, and
                // a required package with no games counts as complete.
                if (curCompleteGameCount >= totalGameCount)
                {
                    bPackLock = false;
                }
                else
                {
                    bPackLock = true;
                }
            }
            else
            {
                // If the required package does not exist, this one stays locked.
                bPackLock = true;
            }
        }
        else
        {
            // 해당 번호의 패키지가 있는지 확인하고, 있으면 해당 패키지가 완료상태인지 확인
            bool bIsExistPackageData = GameMgr.GetInstance().dataManagerCS.패키지_존재확인(nPackLockNum);
            if (bIsExistPackageData)
            {
                int curCompleteGameCount = 0;
                int totalGameCount = 0;
                PackageInfomation pInfo = GameMgr.GetInstance().dataManagerCS.패키지_정보반환(nPackLockNum);
                pInfo.전체게임수반환(ref curCompleteGameCount, ref totalGameCount);

                if (curCompleteGameCount >= totalGameCount)
                {
                    bPackLock = false;
                }
                else
                {
                    bPackLock = true;
                }
            }
            else
            {
                bPackLock = true;
            }
        }

        패키지락상태_뷰설정(bPackLock);
    }

    public void 패키지락상태_뷰설정(bool bLock)
    {
        if (bLock)
        {
            imgStarLock.sprite = GameMgr.GetInstance().spLock;
        }
        else
        {
            imgStarLock.sprite = GameMgr.GetInstance().spStar;
        }
    }
}
