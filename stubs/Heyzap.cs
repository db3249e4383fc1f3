// Stand-in for the Heyzap ads SDK: no interstitial is ever available; a shown ad prints a line.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int flags) { }
    }

    public static class HZInterstitialAd
    {
        public static bool IsAvailable() { return false; }
        public static void Show() { UnityEngine.Debug.Log("[Heyzap] interstitial shown"); }
    }

    public static class HZVideoAd
    {
        public static void Show() { UnityEngine.Debug.Log("[Heyzap] video shown"); }
    }
}
