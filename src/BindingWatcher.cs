/*
 * Adds and removes MessageCenter listeners under a ClassType name, which is the key
 * BindingDataBase.UpdateProperty sends on. UnWatch must get the same delegate that was passed to
 * Watch.
 */
using UnityEngine;

public class BindingWatcher : SingletonNoMono<BindingWatcher>
{
    public BindingWatcher()
    {

    }

    public void Watch(BindingDataBase.ClassType vClassType, CyMessageDelegate<object>vCallBackFun)
    {
        SingletonNoMono<MessageCenter>.Instance.AddListener(vClassType.ToString(), vCallBackFun);
    }

    public void UnWatch(BindingDataBase.ClassType vClassType, CyMessageDelegate<object> vCallBackFun)
    {
        SingletonNoMono<MessageCenter>.Instance.RemoveListener(vClassType.ToString(), vCallBackFun);
    }
}
