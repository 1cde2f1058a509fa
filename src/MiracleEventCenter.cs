/*
 * Routes published events to handlers registered per event type, all kept in one instance created
 * on first access. Register and Unregister keep a list of delegates for each Type. Publish takes
 * the list for the event's type, typeof(T) by default, and calls each delegate through reflection.
 * Matching is by exact Type, so a handler for a base type gets no events of derived types.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using WellFired;

public class MiracleEventCenter
{
    public delegate void EventHandler<T>(object sender, T evt);

    /// <summary>
    /// Each list holds EventHandler&lt;T&gt; delegates, stored as object, for the T of its key.
    /// Unregister drops a key once its list is empty.
    /// </summary>
    private Dictionary<Type, List<object>> handlers = new Dictionary<Type, List<object>>();

    private static MiracleEventCenter instance = null;
    public static MiracleEventCenter Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MiracleEventCenter();
            }
            return instance;
        }
    }

    public void Register<T>(EventHandler<T> handler)
    {
        this.Register<T>(typeof(T), handler);
    }

    private void Register<T>(Type eventType, EventHandler<T> handler)
    {
        if (!handlers.ContainsKey(eventType))
        {
            handlers.Add(eventType, new List<object>());
        }

        //避免重复注册
        if (!handlers[eventType].Contains(handler))
        {
            handlers[eventType].Add(handler);
        }
    }

    public void Unregister<T>(EventHandler<T> handler)
    {
        this.Unregister<T>(typeof(T), handler);
    }

    private void Unregister<T>(Type eventType, EventHandler<T> handler)
    {
        if (handlers.ContainsKey(eventType))
        {
            handlers[eventType].Remove(handler);
            //gc clearance
            if (handlers[eventType].Count == 0)
            {
                handlers.Remove(eventType);
            }
        }
    }

    public void Publish<T>(object sender, T evt)
    {
        this.Publish(sender, typeof(T), evt);
        sender = null;
        evt = default(T);
    }

    /// <summary>
    /// publish event
    /// </summary>
    /// <typeparam name="T">custom EventData type</typeparam>
    /// <param name="sender">sender of the event</param>
    /// <param name="eventType">target event type to be published</param>
    /// <param name="evt">custom EventData</param>
    public void Publish<T>(object sender, Type eventType, T evt)
    {
        if (handlers.ContainsKey(eventType))
        {
            handlers[eventType].RemoveAll((handler) => handler == null);

            // Dispatch runs over a copy, so handlers may register or unregister during it.
            // Handlers added then are first called on the next Publish, and handlers removed then
            // still get this event.
            List<object> snapshot = new List<object>(handlers[eventType]);
            for (int i = 0; i < snapshot.Count; i++)
            {
                object handler = snapshot[i];
                System.Reflection.MethodInfo method = handler.GetType().GetMethod("Invoke");
                method.Invoke(handler, new object[] { sender, evt });
            }
        }
    }

    public bool ContainsHandlers(Type eventType)
    {
        return handlers.ContainsKey(eventType);
    }

    public void Clear()
    {
        handlers.Clear();
    }
}
