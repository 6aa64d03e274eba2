// Stand-in for the GameAnalytics plug-in: records and prints each design event instead of sending it.
using System;
using System.Collections.Generic;

public static class GA
{
    public static class API
    {
        public static class Design
        {
            public static readonly List<string> events = new List<string>();

            public static void NewEvent(string eventName)
            {
                events.Add(eventName);
                Console.WriteLine("GameAnalytics design event " + eventName);
            }
        }
    }
}
