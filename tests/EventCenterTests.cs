/*
 * The event bus that every job's parts talk through (EventCenter over EventDispatcher).
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Checks EventCenter's dispatch by event id and its listener removal, recording calls in a list or
/// a counter. In the first test a callback removes itself and adds another while a dispatch is
/// running; the expected order shows that such changes apply from the next send. The second test
/// registers one callback under two listener objects.
/// </summary>
public class EventCenterTests
{
    private class Listener : IEventListener { }

    [Fact]
    public void Dispatch_reaches_the_listeners_of_its_id_and_tolerates_changes_during_a_dispatch()
    {
        if (Isolated.InParent()) return;
        List<string> heard = new List<string>();
        EventCallBack late = e => heard.Add("late");
        EventCallBack second = e => heard.Add("second:" + e.GetData<string>());
        EventCallBack first = null;
        first = e =>
        {
            heard.Add("first");
            EventCenter.RemoveEventListener(EEvent.getyouhui, first);
            EventCenter.AddEventListener(EEvent.getyouhui, late);
        };
        EventCenter.AddEventListener(EEvent.getyouhui, first);
        // The int overload registers under the same id as the enum overload.
        EventCenter.AddEventListener((int)EEvent.getyouhui, second);
        EventCenter.AddEventListener(EEvent.Gameout, e => heard.Add("other"));

        EventCenter.SendEvent(new Events(EEvent.getyouhui, "a"));
        EventCenter.SendEvent(new Events(EEvent.getyouhui, "b"));

        // first runs only for "a"; late, added during "a", first runs for "b" after second; the
        // Gameout listener never fires.
        Assert.Equal(new[] { "first", "second:a", "second:b", "late" }, heard);
    }

    [Fact]
    public void A_listener_object_removes_only_its_own_callback_and_Destroy_removes_all()
    {
        if (Isolated.InParent()) return;
        int calls = 0;
        Listener a = new Listener(), b = new Listener();
        EventCallBack count = e => calls++;
        EventCenter.AddEventListener(EEvent.LoadAss, a, count);
        EventCenter.AddEventListener(EEvent.LoadAss, b, count);

        // Removing the callback for a leaves b's registration, so one send counts once.
        EventCenter.RemoveEventListener(EEvent.LoadAss, a, count);
        EventCenter.SendEvent(EEvent.LoadAss);
        Assert.Equal(1, calls);

        // After Destroy no listener remains, so the count stays at 1.
        EventCenter.Destroy();
        EventCenter.SendEvent(EEvent.LoadAss);
        Assert.Equal(1, calls);
    }
}
