/*
 * Routes messages by string key to lists of listener delegates held in one shared dictionary.
 * AddListener registers a delegate at most once per key. RemoveListener removes it and drops the
 * key when its list becomes empty. Run calls every listener of the key whose delegate type matches
 * the argument type.
 */
using System;
using System.Collections.Generic;
public enum CyMessageLabel
{
    EachFrameEvent,
    EachSecondEvent,
    EachMinuteEvent,
    ConnectServer,
    ShowLoadingUI,
    DialogCanvasCanvasGroupCurLevel,
    LoadFinishBegin2PlayScene,

    FlyCoinToTarget,
    FlyMetalToTarget,
    FlyToTarget,
    UIFlyPositionDone,
}
public delegate void CyMessageDelegate<T>(T ev);
public class MessageCenter : SingletonNoMono<MessageCenter>
{
    private Dictionary<string, List<Delegate>> EventDic = new Dictionary<string, List<Delegate>>();
    /// <summary>
    /// Besides checking, this creates an empty list for a new key, which AddListener then indexes
    /// directly. It returns false only when an equal delegate, with the same method and target, is
    /// already in the list.
    /// </summary>
    public bool CheckAddingListener(string StrKey, Delegate AddingDelegate)
    {
        if (!EventDic.ContainsKey(StrKey))
        {
            EventDic.Add(StrKey, new List<Delegate>());
            return true;
        }
        List<Delegate> eventList = EventDic[StrKey];
        int i = 0;
        for (int max = eventList.Count; i < max; ++i)
        {
            if (eventList[i] == AddingDelegate) return false;
        }
        return true;
    }
    public void AddListener<T>(string StrFunctionKey, CyMessageDelegate<T> FunctionPointer)
    {
        if (CheckAddingListener(StrFunctionKey, FunctionPointer))
        {
            EventDic[StrFunctionKey].Add(FunctionPointer);
        }
    }
    public void RemoveListener<T>(string StrFunctionKey, CyMessageDelegate<T> FunctionPointer)
    {
        if (!EventDic.ContainsKey(StrFunctionKey))
            return;
        List<Delegate> eventList = EventDic[StrFunctionKey];
        int i = 0;
        for (int max = eventList.Count; i < max; ++i)
        {
            if (eventList[i] == FunctionPointer)
            {
                eventList.Remove(FunctionPointer);
                if (eventList.Count <= 0) EventDic.Remove(StrFunctionKey);
                break;
            }
        }
    }
    public void Run<T>(string StrFunctionKey, T Parameter)
    {
        if (!EventDic.ContainsKey(StrFunctionKey))
            return;
        // A copy, so a listener may add or remove listeners of this key while it is heard.
        List<Delegate> eventList = new List<Delegate>(EventDic[StrFunctionKey]);
        int i = 0;
        for (int max = eventList.Count; i < max; ++i)
        {
            Delegate eventDelegate = eventList[i];
            // A listener registered as CyMessageDelegate<int> is silently skipped by Run<long> on
            // the same key, since this cast yields null.
            CyMessageDelegate<T> targetEvent = eventDelegate as CyMessageDelegate<T>;
            if (null != targetEvent) targetEvent(Parameter);
        }
    }
}
