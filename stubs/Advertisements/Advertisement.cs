// Stand-in for the Unity Ads service: Initialize records the game id, and Show plays no ad but
// reports showResult (finished, unless set otherwise) to the caller's callback.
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
        public static string gameId { get; private set; }
        public static int shownCount { get; private set; }
        public static ShowResult showResult = ShowResult.Finished;

        public static void Initialize(string id) { gameId = id; }

        public static void Show(string placementId, ShowOptions options)
        {
            shownCount++;
            options.resultCallback?.Invoke(showResult);
        }
    }
}
