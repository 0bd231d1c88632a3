/*
 * Controls a dark red overlay over an area. 초기화 shows it 5 units smaller than the given size, or
 * hides it. 이미지_세팅 makes it opaque or transparent. 실패애니메이션작동 makes it opaque and starts a fade-out
 * that Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewAreaBack : MonoBehaviour
{
    public Image imgArea;

    private bool bAnimRun = false;

    private void Update()
    {
        if (bAnimRun == true)
        {
            // Alpha drops by 0.01 per frame, so the fade depends on frame rate and takes about 100
            // frames from fully opaque. RGB is rewritten every frame.
            float fAlpha = imgArea.color.a;
            fAlpha -= 0.01f;
            if (fAlpha <= 0.0f)
            {
                fAlpha = 0.0f;
                imgArea.color = new Color(0.3f, 0.0f, 0.0f, fAlpha);
                bAnimRun = false;
            }
            else
            {
                imgArea.color = new Color(0.3f, 0.0f, 0.0f, fAlpha);
            }
        }
    }

    public void 초기화(bool bView,float fWidthSize,float fHeightSize)
    {
        // This stops any fade in progress but leaves the current alpha as it is.
        bAnimRun = false;

        if(bView == true)
        {
            imgArea.gameObject.SetActive(true);
            imgArea.rectTransform.sizeDelta = new Vector2(fWidthSize - 5.0f, fHeightSize - 5.0f);
        }
        else
        {
            imgArea.gameObject.SetActive(false);
        }
    }
    public void 이미지_세팅(bool bView)
    {
        if(bView == true)
        {
            imgArea.color = new Color(0.3f, 0.0f, 0.0f, 1.0f);
        }
        else
        {
            imgArea.color = new Color(0.3f, 0.0f, 0.0f, 0.0f);
        }
    }

    public void 실패애니메이션작동()
    {
        imgArea.color = new Color(0.3f, 0.0f, 0.0f, 1.0f);
        bAnimRun = true;
    }
}
