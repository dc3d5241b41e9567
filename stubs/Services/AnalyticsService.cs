// Stand-in for the analytics service behind GAManager; nothing is sent: events are kept in a list.
using System.Collections.Generic;

public static class AnalyticsService
{
    public static List<string> Events = new List<string>();

    public static void LogDesignEvent(string eventName)
    {
        Events.Add(eventName);
    }
}
