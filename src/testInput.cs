/*
 * Prototypes the page snapping that ScrollMove implements, but uses hardcoded stops, mouse input
 * only, a Y key to step through children, and OnGUI to display the position and page. The snap
 * logic is inline in Update with no indicator highlighting and no 0..1 range check on release.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class testInput : MonoBehaviour
{
    public RectTransform tr;
    public ScrollRect Srt;

    private float widthSize = 500.0f;
    private List<RectTransform> childTrArr = new List<RectTransform>();
    private float halfWidthSize = 0.0f;
    private int childCount = 0;
    private List<float> listPos = new List<float>();
    private int curPos = 0;
    private float prevValue;
    private float curValue;
    private float totalwidth;
    private float eachValue;

    private bool bPrevClick;
    private bool bCurClick;

    void Start()
    {
        childCount = tr.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            childTrArr.Add(tr.GetChild(i).GetComponent<RectTransform>());
        }

        halfWidthSize = widthSize / 2.0f;

        totalwidth = 2750.0f;

        // The stops are i*550/2750: 0, 0.2, 0.4, 0.6, 0.8 and 1.0. There are always six, whatever
        // the child count.
        eachValue = 1.0f / totalwidth;

        for (int i = 0; i < 6; ++i)
        {
            listPos.Add(eachValue * (i * 550));
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            // Pressing Y jumps to child curPos and then moves on to the next one, stopping at the
            // last child or snap target.
            float fTargetPos = (float)childTrArr[curPos].transform.GetSiblingIndex() / (Srt.content.transform.childCount - 1);
            Debug.Log("hori : " + fTargetPos + " : " + childTrArr[curPos].transform.GetSiblingIndex());
            Srt.horizontalNormalizedPosition = fTargetPos;

            // curPos is bounded by both the child list and the stop list, so the Y key stops at
            // whichever is shorter.
            if (curPos < childTrArr.Count - 1 && curPos < listPos.Count - 1)
            {
                curPos++;
            }
        }

        if (Input.GetButton("Fire1"))
        {
            bPrevClick = bCurClick;
            bCurClick = true;
        }
        else
        {
            bPrevClick = bCurClick;
            bCurClick = false;
        }

        if (bPrevClick == true)
        {
            if (bCurClick == true)
            {
            }
            else
            {
                curValue = Srt.horizontalNormalizedPosition;
                // A move under 0.01 counts as a tap and keeps the page. Otherwise the release
                // steps one page in the drag direction, as in ScrollMove.
                if (Mathf.Abs(curValue - prevValue) < 0.01f)
                {
                }
                else if (curValue - prevValue < 0.0f)
                {
                    if (curPos > 0)
                    {
                        --curPos;
                    }
                }
                else
                {
                    if (curPos < listPos.Count - 1)
                    {
                        ++curPos;
                    }
                }

            }
        }
        else if (bCurClick == true)
        {
            prevValue = Srt.horizontalNormalizedPosition;
        }
        else if (bCurClick == false)
        {
            // While idle, the view moves 0.008 per frame and snaps within 0.01. For example, 0.43
            // moves to 0.422, 0.414 and 0.406, and then snaps to 0.4.
            float fDistance = Mathf.Abs(Srt.horizontalNormalizedPosition - listPos[curPos]);
            float fSubValue = Srt.horizontalNormalizedPosition - listPos[curPos];
            if (fDistance <= 0.01)
            {
                Srt.horizontalNormalizedPosition = listPos[curPos];
            }
            else if (fSubValue > 0.0f)
            {
                Srt.horizontalNormalizedPosition -= 0.008f;
            }
            else
            {
                Srt.horizontalNormalizedPosition += 0.008f;
            }
        }

        if (Input.GetButtonUp("Fire1"))
        {
        }
    }

    private void OnGUI()
    {
        // Displays the raw normalized position and the current page index in a fixed box at the
        // top left.
        GUI.Box(new Rect(0, 0, 400, 100), " " + Srt.horizontalNormalizedPosition + " : " + curPos);
    }
}
