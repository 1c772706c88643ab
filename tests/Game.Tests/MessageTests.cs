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
        center.RemoveListener("msg-once", listener);
    }

    [Fact]
    public void WatcherHearsUpdatesUntilUnwatched()
    {
        List<object> seen = new List<object>();
        CyMessageDelegate<object> watcher = o => seen.Add(o);
        BindingWatcher.Instance.Watch(BindingDataBase.ClassType.HPData, watcher);
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.HPData, 3);
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.Gift, 4);
        BindingWatcher.Instance.UnWatch(BindingDataBase.ClassType.HPData, watcher);
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.HPData, 5);
        Assert.Equal(new object[] { 3 }, seen);
    }
}
