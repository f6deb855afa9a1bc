/*
 * Extension methods let any MonoBehaviour register for or post events by forwarding to the shared
 * EventDispatcher.Instance.
 */
using UnityEngine;
using System;
public static class EventDispatcherExtension
{
    public static void RegisterListener(this MonoBehaviour listener, EventID eventID, Action<object> callback)
    {
        EventDispatcher.Instance.RegisterListener(eventID, callback);
    }
    public static void PostEvent(this MonoBehaviour sender, EventID eventID, object param)
    {
        EventDispatcher.Instance.PostEvent(eventID, param);
    }
    /// <summary>
    /// This overload posts null as the payload, so callbacks for such events must accept a null
    /// argument.
    /// </summary>
    public static void PostEvent(this MonoBehaviour sender, EventID eventID)
    {
        EventDispatcher.Instance.PostEvent(eventID, null);
    }
}
