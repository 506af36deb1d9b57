// Stand-in for the Flurry analytics plugin: prints and keeps every session call and event.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAgent
{
    public static readonly List<string> log = new List<string>();

    /// <summary>
    /// Only logs the key; the real agent starts a Flurry analytics session with it.
    /// </summary>
    public static void StartSession(string apiKey)
    {
        Record("StartSession " + apiKey);
    }

    public static void EndSession()
    {
        Record("EndSession");
    }

    public static void LogPageView()
    {
        Record("PageView");
    }

    public static void LogEvent(string eventName)
    {
        Record("Event " + eventName);
    }

    public static void LogEvent(string eventName, IDictionary<string, string> parameters)
    {
        Record("Event " + eventName + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
    }

    static void Record(string entry)
    {
        Debug.Log("Flurry: " + entry);
        log.Add(entry);
    }
}
