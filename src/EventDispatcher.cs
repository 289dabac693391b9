/*
 * Keeps one listener list per event id. A dispatch walks a copy of the list, so listeners may
 * register or unregister while an event is being dispatched.
 */
using System.Collections.Generic;

/// <summary>
/// Callbacks registered without a listener are stored with a null listener, so they can only be
/// removed with the same null-listener pair. Registration appends without checking for duplicates,
/// so a pair registered twice runs twice on each dispatch.
/// </summary>
public class EventDispatcher
{
    private Dictionary<int, List<EventListener>> _listeners = new Dictionary<int, List<EventListener>>();

    public void RegisterEventListener(int evtid, EventCallBack callback)
    {
        RegisterEventListener(evtid, null, callback);
    }

    public void UnRegisterEventListener(int evtid, EventCallBack callback)
    {
        UnRegisterEventListener(evtid, null, callback);
    }

    public void RegisterEventListener(int evtid, IEventListener listener, EventCallBack callback)
    {
        List<EventListener> list;
        if (!_listeners.TryGetValue(evtid, out list))
        {
            list = new List<EventListener>();
            _listeners.Add(evtid, list);
        }
        list.Add(new EventListener(listener, callback));
    }

    public void UnRegisterEventListener(int evtid, IEventListener listener, EventCallBack callback)
    {
        List<EventListener> list;
        if (_listeners.TryGetValue(evtid, out list))
        {
            // Removes every entry matching both listener and callback, so duplicates go together;
            // the emptied list stays in the dictionary under its id.
            list.RemoveAll(l => l.listener == listener && l.callBack == callback);
        }
    }

    public void DispatchEvent(Events evt)
    {
        List<EventListener> list;
        if (!_listeners.TryGetValue(evt.id, out list))
        {
            return;
        }
        foreach (EventListener l in list.ToArray())
        {
            // Skips a listener that an earlier callback of this dispatch unregistered; one
            // registered during the dispatch is not in the copy and first runs on the next
            // dispatch.
            if (list.Contains(l))
            {
                l.callBack(evt);
            }
        }
    }

    public void Clear()
    {
        _listeners.Clear();
    }
}
