/*
 * Holds the start and end time points of events and a shared comparer that sorts them in time
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventItemInfo
{
    public int id;
    public EventStartInfo info;
    public bool isStartTime;
    public int time;
}

public class EventItemInfoComparer : IComparer<EventItemInfo>
{
    private EventItemInfoComparer()
    {
    }

    /// <summary>
    /// Orders by time, then puts end points before start points because false sorts first, then
    /// orders by id.
    /// </summary>
    public int Compare(EventItemInfo x, EventItemInfo y)
    {
        if (x.time != y.time)
        {
            return x.time.CompareTo(y.time);
        }
        if (x.isStartTime != y.isStartTime)
        {
            return x.isStartTime.CompareTo(y.isStartTime);
        }
        return x.id.CompareTo(y.id);
    }

    public static readonly EventItemInfoComparer Instance = new EventItemInfoComparer();
}
