/*
 * Writes Unity log messages as "tag: msg"; for example, Log("Net", "closed") logs "Net: closed".
 */
using UnityEngine;

/// <summary>
/// 带标签的日志
/// </summary>
public static class XLog
{
    public static void Log(string tag, string msg)
    {
        Debug.Log(tag + ": " + msg);
    }

    public static void LogError(string tag, string msg)
    {
        Debug.LogError(tag + ": " + msg);
    }
}
