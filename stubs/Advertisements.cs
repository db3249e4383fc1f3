// Stand-in for the Unity Ads SDK: prints a line where a video ad would play and reports it as watched to the end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady() { return isInitialized; }
        public static void Show() { Show("video", null); }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[Unity Ads] " + placementId + " ad shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
