/*
 * Builds the puzzle board as a grid of cells inside a fixed 712 by 712 area whose top edge sits at
 * y = 384 and whose horizontal middle is x = 0. 생성하기 creates every cell first, then runs one pass
 * per visual layer, each parented under its own root object, and draws the grid lines. It also
 * records the world y of the top and bottom grid lines. The connection list it hands to every cell
 * is later used to refresh or destroy all connection objects together.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameMapMgr : MonoBehaviour
{
    public GameObject lineRoot;
    public GameObject AreaClickRoot;
    public GameObject AreaBackRoot;
    public GameObject ConnectRoot;
    public GameObject AreaInfoRoot;
    public GameObject AreaInnerBackRoot;
    public GameObject AreaInnerFrontRoot;
    public GameObject AreaInnetTextRoot;
    public GameObject widthLineObj;
    public GameObject heightLineObj;

    float eachWidthSize = 0f;
    float eachHeightSize = 0f;

    public float EachWidthSize_ { get { return eachWidthSize; } set { eachWidthSize = value; } }
    public float EachHeightSize_ { get { return eachHeightSize; } set { eachHeightSize = value; } }

    List<GameObject> listGrid = new List<GameObject>();
    float TopPosYLimit = 0f;
    float BottomPosYLimit = 0f;
    public float TopPosYLimit_ { get { return TopPosYLimit; } }
    public float BottomPosYLimit_ { get { return BottomPosYLimit; } }


    List<EachConnectInfo> listEachConnectInfoCS = new List<EachConnectInfo>();

    /// <summary>
    /// New cells are appended to the caller's list and each later pass walks the whole list, so
    /// entries already in it would also receive every pass.
    /// </summary>
    public void 생성하기(int widthCount, int heightCount, GameObject pAreaInfoObj, List<EachAreaInfo> pListEachAreaInfoCS)
    {
        int totalHeightLineCount = widthCount + 1;
        int totalWidthLineCount = heightCount + 1;

        float totalWidthSize = 712f; float totalHeightSize = 712f;
        // Example: widthCount 4 gives cells 178 wide, so columns start at x = -356, -178, 0 and
        // 178, and half a cell, 89, is passed to each cell.
        eachWidthSize = totalWidthSize / widthCount;

        float gridStartPosX = -totalWidthSize / 2f;
        eachHeightSize = totalHeightSize / heightCount;
        float gridStartPosY = 384f;


        // Vertical lines are centred on the board's middle, at 384 - 356 = 28.
        float widthGridCenterPosY = gridStartPosY - totalHeightSize / 2f;

        float curGridStartPosX = gridStartPosX;
        float curGridStartPosY = gridStartPosY;

        float widthMoveSize = eachWidthSize / 2f;
        float heightMoveSize = eachHeightSize / 2f;

        // Cell numbers start at 1 and run left to right, then top to bottom, so row h and column w
        // get h × widthCount + w + 1.
        int idx = 1;
        for (int h = 0; h < heightCount; ++h)
        {
            curGridStartPosX = gridStartPosX;
            for (int w = 0; w < widthCount; ++w)
            {
                GameObject AreaInfoObj = Instantiate(pAreaInfoObj);
                EachAreaInfo EachAreaInfoCS = AreaInfoObj.GetComponent<EachAreaInfo>();

                EachAreaInfoCS.초기화(pListEachAreaInfoCS, listEachConnectInfoCS, idx, curGridStartPosX, curGridStartPosY, widthMoveSize, heightMoveSize);
                EachAreaInfoCS.위치설정(idx, w, h, widthCount - 1, heightCount - 1);
                EachAreaInfoCS.오브젝트정보위치초기화(AreaInfoRoot);

                pListEachAreaInfoCS.Add(EachAreaInfoCS);

                curGridStartPosX += eachWidthSize;
                idx++;
            }

            curGridStartPosY -= eachHeightSize;
        }


        // Layers are built pass by pass over the whole list rather than cell by cell, so each root
        // receives its objects in cell order.
        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].영역배경생성(AreaBackRoot, eachWidthSize, eachHeightSize);
           
        }

        //그리드 생성
        그리드생성(lineRoot, totalWidthLineCount, totalHeightLineCount, gridStartPosX, gridStartPosY, eachWidthSize, eachHeightSize , widthGridCenterPosY);



        //연결 생성하기.
        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].연결생성및위치조정(ConnectRoot, eachWidthSize, eachHeightSize);
        }

        //영역 내부면 생성하기.
        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].영역내부뒷면생성(AreaInnerBackRoot, eachWidthSize, eachHeightSize);
        }

        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].영역내부앞면생성(AreaInnerFrontRoot, eachWidthSize, eachHeightSize);
        }

        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].영역내부텍스트생성(AreaInnetTextRoot, eachWidthSize, eachHeightSize, widthCount);
        }

        //클릭영역 생성
        for (int i = 0; i < pListEachAreaInfoCS.Count; ++i)
        {
            pListEachAreaInfoCS[i].클릭영역위치초기화(AreaClickRoot, eachWidthSize, eachHeightSize);
        }




    }


    /// <summary>
    /// The caller's argument order lines up: heightCount + 1 horizontal lines and widthCount + 1
    /// vertical lines, so a 4-wide by 3-high board gets 4 horizontal and 5 vertical lines.
    /// </summary>
    void 그리드생성(GameObject pRoot, int totalWidthLineCount, int totalHeightLineCount, float gridStartPosX, float gridStartPosY, float eachWidthSize, float eachHeightSize , float widthGridCenterPosY)
    {
        float curGridStartPosX = gridStartPosX;
        float curGridStartPosY = gridStartPosY;

        GameObject GridObj = null;
        for (int i = 0; i < totalHeightLineCount; ++i)
        {
            GridObj = Instantiate(heightLineObj);
            // SetParent keeps the world transform by default, so local position and scale are set
            // afterwards to place the line in the root's own space.
            GridObj.transform.SetParent(pRoot.transform);
            GridObj.transform.localPosition = new Vector3(curGridStartPosX, widthGridCenterPosY, 0f);
            GridObj.transform.localScale = new Vector3(1f, 1f, 1f);
            GridObj.name = "EachHeightLine_0" + i +"_" + GridObj.GetComponent<RectTransform>().GetSiblingIndex();
            curGridStartPosX += eachWidthSize;
            listGrid.Add(GridObj);
        }

        

        for (int i = 0; i < totalWidthLineCount; ++i)
        {
            GridObj = Instantiate(widthLineObj);
            GridObj.transform.SetParent(pRoot.transform);
            GridObj.transform.localPosition = new Vector3(0f, curGridStartPosY, 0f);
            GridObj.transform.localScale = new Vector3(1f, 1f, 1f);
            GridObj.name = "EachWidthLine_0" + i +"_" + GridObj.GetComponent<RectTransform>().GetSiblingIndex();

            // These limits are world positions read after placement, not the local y values used
            // above.
            if (i == 0)
                TopPosYLimit = GridObj.transform.position.y;

            if (i == totalWidthLineCount - 1)
                BottomPosYLimit = GridObj.transform.position.y;

            curGridStartPosY -= eachHeightSize;
            listGrid.Add(GridObj);
        }
    }

    public void 연결이미지_모두출력()
    {
        for (int i = 0; i < listEachConnectInfoCS.Count; ++i)
        {
            listEachConnectInfoCS[i].연결이미지설정();
        }
    }



    public void listEachConnectAreaInfo에_넣기(ref EachConnectInfo rEachConnectInfo)
    {
        listEachConnectInfoCS.Add(rEachConnectInfo);
    }

    public void 그리드리스트_모두삭제()
    {
        // Destroy takes effect at the end of the frame, so the objects may still exist briefly
        // after the list is cleared.
        for (int i = listGrid.Count -1; i >= 0 ; --i)
        {
            Destroy(listGrid[i]);
        }
        listGrid.Clear();
    }

    public void 연결오브젝트리스트_모두삭제()
    {
        // Each connection's whole GameObject is destroyed, not just the component, and its entry
        // is removed as the loop goes.
        for (int i = listEachConnectInfoCS.Count - 1; i >= 0; --i)
        {
            Destroy(listEachConnectInfoCS[i].gameObject);
            listEachConnectInfoCS.RemoveAt(i);
        }
        listEachConnectInfoCS.Clear();
    }
}
