// Stand-in for the Unity Analytics plug-in: records and prints each event.
using System;
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics;

public enum AnalyticsResult
{
    Ok,
    NotInitialized,
    AnalyticsDisabled,
    InvalidData
}

public static class UnityAnalytics
{
    public static readonly List<string> events = new();
    static bool started;

    public static AnalyticsResult StartSDK(string appId)
    {
        if (string.IsNullOrEmpty(appId))
        {
            return AnalyticsResult.InvalidData;
        }
        if (PlayerPrefs.GetString("UNITY_ANALYTICS_GUID_KEY") == string.Empty)
        {
            PlayerPrefs.SetString("UNITY_ANALYTICS_GUID_KEY", Guid.NewGuid().ToString());
        }
        started = true;
        return AnalyticsResult.Ok;
    }

    public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
    {
        if (!started)
        {
            return AnalyticsResult.NotInitialized;
        }
        events.Add(customEventName + ": " + string.Join(", ", eventData));
        Console.WriteLine("Unity Analytics event " + events[^1]);
        return AnalyticsResult.Ok;
    }
}
