// Stand-ins for the analytics service (GoogleAnalytics) and the phone's share sheet
// (NativeShareTest): neither is here, so each call writes a line.
using UnityEngine;

public static class GoogleAnalytics
{
    public static void LogScreenView(string screen) { Debug.Log("Analytics: screen " + screen); }

    public static void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("Analytics: event " + category + " / " + action + " / " + label + " / " + value);
    }
}

public class NativeShareTest : Singleton<NativeShareTest>
{
    public void OnShare() { Debug.Log("Share: the share sheet opens"); }
}
