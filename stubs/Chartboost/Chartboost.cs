// Stand-in for the Chartboost SDK: no ad network is reached; the more-apps page is there, and
// showing it writes a line.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class Chartboost
    {
        public static bool hasMoreApps(CBLocation location) { return true; }
        public static void showMoreApps(CBLocation location) { Debug.Log("Chartboost: more apps shown at " + location); }
    }
}
