/*
 * Checks MessageCenter's keyed listeners and BindingWatcher's per-type notifications, using only
 * the singletons and no running game.
 */
using System.Collections.Generic;
using Xunit;

public class MessageTests
{
    [Fact]
    public void ListenersRunOnceEachAndOnlyForTheirType()
    {
        MessageCenter center = SingletonNoMono<MessageCenter>.Instance;
        List<string> heard = new List<string>();
        CyMessageDelegate<string> listener = s => heard.Add(s);
        CyMessageDelegate<int> other = i => heard.Add("int");
        center.AddListener("msg-once", listener);
        // The same delegate added twice must still be called once, and the int listener under the
        // same key must not be called for a string message.
        center.AddListener("msg-once", listener);
        center.AddListener("msg-once", other);

        center.Run("msg-once", "a");
        Assert.Equal(new[] { "a" }, heard);

        center.RemoveListener("msg-once", listener);
        center.RemoveListener("msg-once", other);
        center.Run("msg-once", "b");
        Assert.Equal(new[] { "a" }, heard);
        // With its last listener gone the key is free again.
        center.AddListener("msg-once", listener);
        center.Run("msg-once", "c");
        Assert.Equal(new[] { "a", "c" }, heard);
        // Removed at the end because MessageCenter is a singleton shared with other tests.
        center.RemoveListener("msg-once", listener);

        // A listener that stops listening while it is heard cuts no other listener off.
        CyMessageDelegate<string> self = null;
        // self removes itself during Run, and the listener added after it must still hear "d".
        self = s => center.RemoveListener("msg-self", self);
        center.AddListener("msg-self", self);
        center.AddListener("msg-self", listener);
        center.Run("msg-self", "d");
        Assert.Equal(new[] { "a", "c", "d" }, heard);
        center.RemoveListener("msg-self", listener);
    }

    [Fact]
    public void WatcherHearsUpdatesUntilUnwatched()
    {
        List<object> seen = new List<object>();
        CyMessageDelegate<object> watcher = o => seen.Add(o);
        BindingWatcher.Instance.Watch(BindingDataBase.ClassType.HPData, watcher);
        // Only the HPData update made while watched is seen: the Gift update has another type, and
        // the last one comes after UnWatch.
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.HPData, 3);
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.Gift, 4);
        BindingWatcher.Instance.UnWatch(BindingDataBase.ClassType.HPData, watcher);
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.HPData, 5);
        Assert.Equal(new object[] { 3 }, seen);
    }
}
