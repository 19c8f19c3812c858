// Stand-in for Unity Ads: there is no ad service; every video shown is watched to the end.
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
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("video " + placementId + " watched");
            // This stub always reports Finished, while Unity Ads can also report Skipped or
            // Failed.
            options.resultCallback(ShowResult.Finished);
        }
    }
}
