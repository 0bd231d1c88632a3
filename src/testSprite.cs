/*
 * Cycles img through spArr, moving to the next sprite once more than 0.2 seconds have accumulated
 * and wrapping to index 0 after the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class testSprite : MonoBehaviour
{
    public Image img;
    public Sprite[] spArr;

    private int curIdx = 0;
    private float curDelayTime = 0.0f;
    private float maxDelayTime = 0.2f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // curIdx is advanced before it is displayed, so the first switch shows index 1, and index
        // 0 appears only after a wrap.
        if (curDelayTime > maxDelayTime)
        {
            if (curIdx >= spArr.Length - 1)
            {
                curIdx = 0;
            }
            else
            {
                ++curIdx;
            }

            curDelayTime = 0.0f;

            img.sprite = spArr[curIdx];
        }
        else
        {
            curDelayTime += Time.deltaTime;
        }
    }
}
