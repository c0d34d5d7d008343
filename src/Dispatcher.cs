/*
 * Handlers live per event id in one static table, so subscriptions outlast their callers until
 * Unsubscribe is called, and Send calls them synchronously on the caller's thread.
 */
using System;
using System.Collections.Generic;

// The game's event bus: Send hands the info to each handler of that id, lowest priority number first.
public static class Dispatcher
{
    public enum EventTargetType
    {
        Local
    }

    static readonly Dictionary<EventId, List<(int priority, Action<EventId, EventInfo> handler)>> subscribers = new();

    public static void Subscribe(EventId id, Action<EventId, EventInfo> handler, int priority)
    {
        if (!subscribers.TryGetValue(id, out var list)) subscribers[id] = list = new();
        int index = list.FindIndex(s => s.priority > priority);
        // Inserting before the first larger priority keeps equal priorities in subscription order:
        // adding 5 to [0, 5] gives [0, 5, new 5].
        list.Insert(index < 0 ? list.Count : index, (priority, handler));
    }

    public static void Unsubscribe(EventId id, Action<EventId, EventInfo> handler)
    {
        if (subscribers.TryGetValue(id, out var list)) list.RemoveAll(s => s.handler == handler);
    }

    public static void Send(EventId id, EventInfo info, EventTargetType targetType)
    {
        if (!subscribers.TryGetValue(id, out var list)) return;
        // Looping over a copy lets a handler subscribe or unsubscribe during a send.
        foreach (var subscriber in list.ToArray()) subscriber.handler(id, info);
    }
}
