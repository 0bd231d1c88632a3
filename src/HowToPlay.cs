/*
 * Shows a how-to-play popup that displays the sprites in listSp, either as a looping slideshow or
 * as pages the user steps through. Opening the popup resets the index and picks the mode from
 * isAnimPlay. In animated mode FixedUpdate counts ticks and swaps the sprite. In paged mode the
 * next and previous handlers clamp the index, and 방향표뷰세팅 enables or disables the arrow buttons to
 * match. Closing clears bAnimRun, so the loop stops while the popup is hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

public class HowToPlay : MonoBehaviour {

    public List<Sprite> listSp = new List<Sprite>();

    public Image imgView;
    public GameObject popupObj;

    public Button btnPrev;
    public Button btnNext;

    private int curImgIdx;
    private int prevImgIdx;

    public bool isAnimPlay;
    private bool bAnimRun;
    /// <summary>
    /// Measured in FixedUpdate ticks, not seconds or rendered frames.
    /// </summary>
    private int frameTime = 30;
    private int curTime = 0;
    private int curAnimIdx = 0;

	// Use this for initialization
	void Start () {
        팝업_온오프(false);	
	}
	
	void FixedUpdate () {
	    if (isAnimPlay)
        {
            if (bAnimRun)
            {
                // With frameTime 30, a swap tick sets curTime to 0. The next 31 ticks raise it to
                // 31, and the tick after that swaps, so each image stays for 32 fixed ticks.
                if (curTime > frameTime)
                {
                    curTime = 0;
                    curAnimIdx++;
                    // Wraps to the first sprite after the last, so the slideshow loops for as long
                    // as the popup is open.
                    if (curAnimIdx > listSp.Count - 1)
                    {
                        curAnimIdx = 0;
                    }
                    imgView.sprite = listSp[curAnimIdx];
                }
                else
                {
                    curTime++;
                }
            }
        }
	}

    private void 팝업_온오프(bool bOnOff)
    {
        if (bOnOff)
        {
            popupObj.gameObject.SetActive(true);
        }
        else
        {
            popupObj.gameObject.SetActive(false);
        }
    }

    public void 버튼_하우투플레이팝업On()
    {
        // listSp must hold at least one sprite in either mode, because index 0 is read directly.
        팝업_온오프(true);
        if (isAnimPlay)
        {
            bAnimRun = true;
            curTime = 0;
            curAnimIdx = 0;
            imgView.sprite = listSp[curAnimIdx];
        }
        else
        {
            bAnimRun = false;
            curImgIdx = 0;
            // Keeping prevImgIdx equal to curImgIdx lets the next and previous handlers detect
            // whether a press actually changed the page.
            prevImgIdx = curImgIdx;
            imgView.sprite = listSp[curImgIdx];
            방향표뷰세팅();
        }
    }

    public void 버튼_하우투플레이팝업Off()
    {
        bAnimRun = false;
        팝업_온오프(false);
    }

    public void 버튼_하우투플레이팝업_다음이미지로()
    {
        curImgIdx++;
        // Clamped at the last index. Pressing next on the last page leaves the index equal to
        // prevImgIdx, so the sprite is not reassigned.
        if (curImgIdx >= listSp.Count)
        {
            curImgIdx = listSp.Count - 1;
        }

        if (prevImgIdx != curImgIdx)
        {
            imgView.sprite = listSp[curImgIdx];
            prevImgIdx = curImgIdx;
        }

        방향표뷰세팅();
    }

    public void 버튼_하우투플레이팝업_이전이미지로()
    {
        curImgIdx--;
        // Clamped at 0, mirroring the upper bound in the next-image handler.
        if (curImgIdx < 0)
        {
            curImgIdx = 0;
        }

        if (prevImgIdx != curImgIdx)
        {
            imgView.sprite = listSp[curImgIdx];
            prevImgIdx = curImgIdx;
        }

        방향표뷰세팅();
    }

    private void 방향표뷰세팅()
    {
        if (curImgIdx <= 0)
        {
            btnPrev.interactable = false;
        }
        else
        {
            btnPrev.interactable = true;
        }

        // With a single sprite, index 0 meets both conditions, so both arrows end up disabled.
        if (curImgIdx >= listSp.Count - 1)
        {
            btnNext.interactable = false;
        }
        else
        {
            btnNext.interactable = true;
        }
    }
}
