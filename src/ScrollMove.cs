/*
 * Snaps a horizontal ScrollRect to evenly spaced pages, one for each child of tr, and highlights
 * the matching indicator in listPosView. 초기화 builds the normalized stop positions and has to run
 * first, because Update returns early while listPos is empty. Each frame, Update samples the
 * pointer into a previous/current pair of flags: the mouse button in the Windows editor, touch
 * count on Android. 움직임체크및처리1 then handles three cases. On release it steps curPos one page in the
 * drag direction. While nothing is held, it eases the view toward listPos[curPos].
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollMove : MonoBehaviour
{
    public RectTransform tr;
    public ScrollRect Srt;

    private int childCount = 0;
    public List<GameObject> listPosView = new List<GameObject>();
    private List<float> listPos = new List<float>();

    private int curPos = 0;
    private float prevValue;
    private float curValue;

    private bool bPrevClick;
    private bool bCurClick;

    public void 초기화()
    {
        childCount = tr.childCount;
        listPos.Clear();

        // The stops are evenly spaced across 0..1. For example, 5 children give a step of 1/4 =
        // 0.25, so the stops are 0, 0.25, 0.5, 0.75 and 1.
        float fPosValue = 1.0f / (childCount - 1);
        for (int i = 0; i < childCount; ++i)
        {
            listPos.Add(i * fPosValue);
        }

        curPos = 0;
        Srt.horizontalNormalizedPosition = 0.0f;

        위치값에_따라표시하기(curPos);
    }

    private void Update()
    {
        if (listPos.Count <= 0)
        {
            return;
        }

        RuntimePlatform platform = Application.platform;
        // On any other platform neither branch runs, so both click flags keep their last values
        // and the snap logic below sees no new press or release.
        if (platform == RuntimePlatform.WindowsEditor)
        {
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
        }
        else if (platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                bPrevClick = bCurClick;
                bCurClick = true;
            }
            else if (Input.touchCount == 0)
            {
                bPrevClick = bCurClick;
                bCurClick = false;
            }
        }

        움직임체크및처리1();
    }

    private void 움직임체크및처리1()
    {
        // bPrevClick true with bCurClick false is the single release frame. The branch where both
        // are true (held) deliberately does nothing.
        if (bPrevClick == true)
        {
            if (bCurClick == true)
            {
            }
            else
            {
                curValue = Srt.horizontalNormalizedPosition;
                // A position outside 0..1 at release is ignored, so no page change happens then.
                if (curValue >= 0.0f && curValue <= 1.0f)
                {
                    // A drag under 0.01 in normalized units counts as a tap and keeps the page.
                    // For example, pressing at 0.30 and releasing at 0.40 moves forward one page,
                    // while releasing at 0.305 changes nothing.
                    if (Mathf.Abs(curValue - prevValue) < 0.01f)
                    {
                    }
                    else if (curValue - prevValue < 0.0f)
                    {
                        if (curPos > 0)
                        {
                            --curPos;
                            if (curPos <= 0)
                            {
                                curPos = 0;
                            }

                            위치값에_따라표시하기(curPos);
                        }
                    }
                    else
                    {
                        if (curPos < listPos.Count - 1)
                        {
                            ++curPos;
                            if (curPos > listPos.Count - 1)
                            {
                                curPos = listPos.Count - 1;
                            }

                            위치값에_따라표시하기(curPos);
                        }
                    }

                }
            }
        }
        else if (bCurClick == true)
        {
            // This branch is reached only on the press frame, since held frames are caught above.
            // prevValue is therefore the position where the drag began.
            prevValue = Srt.horizontalNormalizedPosition;
        }
        else if (bCurClick == false)
        {
            // While idle, the view moves 0.013 per frame toward the target and snaps once within
            // 0.014. For example, from 0.30 toward 0.25 it goes to 0.287, 0.274 and 0.261, and
            // then the 0.011 gap snaps it to 0.25.
            float fDistance = Mathf.Abs(Srt.horizontalNormalizedPosition - listPos[curPos]);
            float fSubValue = Srt.horizontalNormalizedPosition - listPos[curPos];
            if (fDistance <= 0.014)
            {
                Srt.horizontalNormalizedPosition = listPos[curPos];
            }
            else if (fSubValue > 0.0f)
            {
                Srt.horizontalNormalizedPosition -= 0.013f;
            }
            else
            {
                Srt.horizontalNormalizedPosition += 0.013f;
            }
        }
    }

    /// <summary>
    /// Indicator i is drawn white when it equals the page index and half grey otherwise. Each
    /// listPosView entry needs an Image component.
    /// </summary>
    private void 위치값에_따라표시하기(int curPosIdx)
    {
        for (int i = 0; i < listPosView.Count; ++i)
        {
            if (curPosIdx == i)
            {
                listPosView[i].GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f);
            }
            else
            {
                listPosView[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
    }
}
