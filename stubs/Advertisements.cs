// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not here. It logs each ad it shows and
// reports it watched to its end; a test may set skipNext to have the next one reported skipped.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool skipNext;

        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Unity Ads shows " + placementId);
            var result = skipNext ? ShowResult.Skipped : ShowResult.Finished;
            skipNext = false;
            options?.resultCallback?.Invoke(result);
        }
    }
}
