/*
 * Blinks a UI image on and off, or holds it shown or hidden, and resizes it for the current stage.
 * 상태설정 chooses the mode. In the blinking modes, Update toggles the image each time more than half
 * a second has built up, giving about one full on-off cycle per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Flicker : MonoBehaviour {

    public Image img;
    em깜빡임 emFlickerState = em깜빡임.깜빡임오프;
    public em깜빡임 EmFlickerState_ {   get { return emFlickerState; } }
    float curDelayTime = 0f;
    float maxDelayTime = 0.5f;

    float baseSize = 180;

    void Update () {
	
        // 보이기 and 안보이기 have no case here, so in those states the image stays as 상태설정 left it.
        switch(emFlickerState)
        {
            case em깜빡임.깜빡임온:
                {
                    if(curDelayTime > maxDelayTime)
                    {
                        curDelayTime = 0f;
                        img.enabled = false;
                        emFlickerState = em깜빡임.깜빡임오프;
                    }else
                    {
                        curDelayTime += Time.deltaTime;
                    }
                }
                break;

            case em깜빡임.깜빡임오프:
                {
                    if (curDelayTime > maxDelayTime)
                    {
                        curDelayTime = 0f;
                        img.enabled = true;
                        emFlickerState = em깜빡임.깜빡임온;
                    }
                    else
                    {
                        curDelayTime += Time.deltaTime;
                    }
                }
                break;
        }
    }

    public void 상태설정(em깜빡임 emState )
    {
        emFlickerState = emState;

        switch (emState)
        {
            // Resetting the timer makes the first phase last a full half second from this call.
            case em깜빡임.깜빡임온:
                {
                    curDelayTime = 0f;
                    img.enabled = true;
                }
                break;

            case em깜빡임.깜빡임오프:
                {
                    curDelayTime = 0f;
                    img.enabled = false;
                }
                break;
            case em깜빡임.보이기:
                {
                    img.enabled = true;
                }
                break;
            case em깜빡임.안보이기:
                {
                    img.enabled = false;
                }
                break;
        }
    }

    public void 크기조절()
    {
       
        if( GameMgr.GetInstance().pStageInfo_ != null )
        {
            int nStageType = GameMgr.GetInstance().pStageInfo_.StageType_;
            // The cast to float before dividing keeps the fraction; e.g. a stage type twice the
            // base gives 0.5, and a side of 180 × 0.5 × 1.3 = 117.
            float size = (float)GameMgr.BASE_STAGE_TYPE / nStageType;
            img.rectTransform.sizeDelta = new Vector2(baseSize * size * 1.3f, baseSize * size* 1.3f);
        }
    }

}
