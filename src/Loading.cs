/*
 * Shows a loading screen that loads the scene "Main" asynchronously while the image fades in and
 * out. While the load runs, pressing Escape twice within 0.3 seconds quits the application. The
 * coroutine clears bStartLoadingRun when the load completes, which turns the Escape handling off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    private bool bStartLoadingRun = true;
    private int nExitCountValue;
    public Image imgObj;
    // Use this for initialization
    void Start () {

        // Fades the image and its children to alpha 0 over half a second, then ping-pongs back,
        // repeating indefinitely.
        LeanTween.alpha(imgObj.gameObject, 0.0f, 0.5f).setRecursive(true).setLoopPingPong();

        bStartLoadingRun = true;
        StartCoroutine(LoadingCheck());
	}
	
	// Update is called once per frame
	void Update () {
	    if (bStartLoadingRun)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                nExitCountValue += 1;

                // The first press schedules a reset 0.3 s later. A second press before that brings
                // the count to 2 and quits. Otherwise disable_DoubleClick sets the count back to
                // 0.
                if (IsInvoking("disable_DoubleClick") == false)
                {
                    Invoke("disable_DoubleClick", 0.3f);
                }
            }

            if (nExitCountValue == 2)
            {
                CancelInvoke("disable_DoubleClick");
                Application.Quit();
            }
        }
	}

    IEnumerator LoadingCheck() 
    {
        AsyncOperation asyn = Application.LoadLevelAsync("Main");

        while (!asyn.isDone)
        {
            // Yields once per frame until the scene load reports done.
            yield return true;
        }

        bStartLoadingRun = false;
    }

    void disable_DoubleClick()
    {
        nExitCountValue = 0;
    }
}
