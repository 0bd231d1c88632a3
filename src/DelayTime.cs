/*
 * One-shot timer: 딜레이시작 sets the duration and starts it, FixedUpdate accumulates elapsed time, and
 * IsDelayRun_ becomes false once the elapsed time exceeds the duration.
 */
using UnityEngine;

public class DelayTime : MonoBehaviour
{
    bool isDelayRun = false;
    float curTime = 0f;
    float delayTime = 1f;

    public bool IsDelayRun_
    {
        get { return isDelayRun; }
    }

    void FixedUpdate()
    {
        딜레이타임업데이트();
    }

    void 딜레이타임업데이트()
    {
        if (isDelayRun)
        {
            if (curTime > delayTime)
            {
                curTime = 0f;
                isDelayRun = false;
            }
            else
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
                curTime += Time.deltaTime;
            }
        }
    }

    public void 딜레이시작(float fDelayTime)
    {
        curTime = 0f;
        delayTime = fDelayTime;
        isDelayRun = true;
    }
}
