/*
 * Builds and refreshes the pack list UI. 패키지생성 instantiates one PackageObj per pack under
 * PackageRoot, numbers them from 1, and keeps their ViewPackage components. 패키지정보뷰_재설정 uses those
 * components to refresh every view, then repositions and resizes the scroll view according to
 * GameMgr's no-ads flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class PackageMgr : MonoBehaviour {
    public GameObject PackageRoot;
    public GameObject PackageObj;

    public GameObject packageScrollViewObj;

    private List<ViewPackage> listViewPackage = new List<ViewPackage>();

    public void 패키지생성(int listCount)
    {
        GameObject tempObj = null;
        ViewPackage tempViewPack = null;
        for (int i = 0; i < listCount; i++)
        {
            tempObj = Instantiate(PackageObj);
            tempViewPack = tempObj.GetComponent<ViewPackage>();
            // Packs are numbered from 1, so loop index 0 shows pack 1. The number is assigned
            // before 패키지정보세팅하기 runs.
            tempViewPack.SelectedPackage_ = i + 1;
            tempViewPack.패키지정보세팅하기();
            listViewPackage.Add(tempViewPack);
            tempObj.transform.SetParent(PackageRoot.transform);
            // SetParent keeps world scale by default, so the local scale is reset to 1 after
            // parenting.
            tempObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    public void 패키지정보뷰_재설정()
    {
        for (int i = 0; i < listViewPackage.Count; i++)
        {
            listViewPackage[i].패키지정보세팅하기();
        }

        패키지리스트씬에서광고제거관련세팅(GameMgr.GetInstance().AdsMgrCS.bNoAds_);
    }

    private void 패키지리스트씬에서광고제거관련세팅(bool bNoAdsOn)
    {
        if (bNoAdsOn == true)
        {
            // With ads removed, the scroll view sits at y 10 and is 1250 tall; otherwise it sits
            // at y 100 and is 1077 tall.
            packageScrollViewObj.GetComponent<RectTransform>().localPosition = new Vector3(0, 10, 0);
            packageScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1250);
        }
        else
        {
            packageScrollViewObj.GetComponent<RectTransform>().localPosition = new Vector3(0, 100, 0);
            packageScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1077);
        }
    }
}
