/*
 * Toggles three layered images, back, round back and round, each through its own method. Each
 * method either shows its image at the given sizeDelta or hides it. Size is applied only when
 * showing, so a hidden image keeps its previous size. The methods share no state and can be called
 * in any order.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewEachRound : MonoBehaviour
{
    public Image imgBack;
    public Image imgRoundBack;
    public Image imgRound;

    public void 라운드_이미지세팅(bool bView, float fWidthSize, float fHeightSize)
    {
        if (bView == true)
        {
            imgRound.gameObject.SetActive(true);
            imgRound.rectTransform.sizeDelta = new Vector2(fWidthSize, fHeightSize);
        }
        else
        {
            imgRound.gameObject.SetActive(false);
        }
    }

    public void 라운드백_이미지세팅(bool bView, float fWidthSize, float fHeightSize)
    {
        if (bView == true)
        {
            imgRoundBack.gameObject.SetActive(true);
            imgRoundBack.rectTransform.sizeDelta = new Vector2(fWidthSize, fHeightSize);
        }
        else
        {
            imgRoundBack.gameObject.SetActive(false);
        }
    }

    public void 백_이미지세팅(bool bView, float fWidthSize, float fHeightSize)
    {
        if (bView == true)
        {
            imgBack.gameObject.SetActive(true);
            imgBack.rectTransform.sizeDelta = new Vector2(fWidthSize, fHeightSize);
        }
        else
        {
            imgBack.gameObject.SetActive(false);
        }
    }
}
