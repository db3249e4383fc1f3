// Stand-in for the Chartboost ads SDK: an interstitial shows, printing a line, once for each time it was cached.
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) UnityEngine.Debug.Log("[Chartboost] interstitial shown at " + location);
        }
    }
}
