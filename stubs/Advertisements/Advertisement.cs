// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a plain stand-in that shows no
// ad. Show logs and reports the ad as finished, as the editor's placeholder ad does when closed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad shown: " + placementId);
            if (showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
