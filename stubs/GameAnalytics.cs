// Stand-in for the GameAnalytics plug-in: records and prints each design event.
using System;
using System.Collections.Generic;

namespace GA.API;

public static class Design
{
    public static readonly List<string> events = new();

    public static void NewEvent(string eventName)
    {
        events.Add(eventName);
        Console.WriteLine("GameAnalytics design event " + eventName);
    }
}
