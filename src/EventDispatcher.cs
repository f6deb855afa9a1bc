using System;
using System.Collections.Generic;

/// <summary>
/// Hands each posted event to every listener registered for its EventID.
/// </summary>
public class EventDispatcher
{
    static EventDispatcher instance;

    public static EventDispatcher Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EventDispatcher();
            }
            return instance;
        }
    }

    Dictionary<EventID, Action<object>> listeners = new Dictionary<EventID, Action<object>>();

    public void RegisterListener(EventID eventID, Action<object> callback)
    {
        if (listeners.ContainsKey(eventID))
        {
            listeners[eventID] += callback;
        }
        else
        {
            listeners[eventID] = callback;
        }
    }

    public void PostEvent(EventID eventID, object param)
    {
        if (listeners.TryGetValue(eventID, out Action<object> callback))
        {
            callback(param);
        }
    }
}
