// Stand-in for Unity Ads (legacy UnityEngine.Advertisements API): no ad is ever ready and a show fails, unless a test calls AdsStandIn.AnswerNextShow.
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
            Debug.Log("[Ads stand-in] Initialize " + gameId + (testMode ? " (test mode)" : ""));
        }

        /// <summary>False: no ads here, unless a test has queued an answer.</summary>
        public static bool IsReady(string placementId)
        {
            return isInitialized && AdsStandIn.nextShowResult.HasValue;
        }

        /// <summary>Answers through resultCallback on the next frame: Failed, or the test's queued result (used once).</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ShowResult.Failed;
            if (AdsStandIn.nextShowResult.HasValue)
            {
                result = AdsStandIn.nextShowResult.Value;
                AdsStandIn.nextShowResult = null;
            }
            Debug.Log("[Ads stand-in] Show " + placementId + " -> " + result);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                Action<ShowResult> callback = showOptions.resultCallback;
                EngineLoop.Post(() => callback(result));
            }
        }
    }

    /// <summary>Test hooks for the ads stand-in.</summary>
    public static class AdsStandIn
    {
        internal static ShowResult? nextShowResult;

        /// <summary>Makes an ad ready (IsReady true) and the next Show (that one only) answer the given result.</summary>
        public static void AnswerNextShow(ShowResult result)
        {
            nextShowResult = result;
        }
    }
}
