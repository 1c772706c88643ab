/*
 * Sends messages to Unity's console, errors through its error log.
 */
using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public static class Logger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void Error(object message)
    {
        Debug.LogError(message);
    }
}
