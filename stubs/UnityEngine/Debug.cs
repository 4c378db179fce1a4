// Stand-in for UnityEngine.Debug (plain, not Unity): log lines to standard output; `logged` lets tests read them.
using System;

namespace UnityEngine;

public static class Debug
{
    public static event Action<string> logged;

    public static void Log(object message) { Write("", message); }
    public static void LogWarning(object message) { Write("Warning: ", message); }
    public static void LogError(object message) { Write("Error: ", message); }
    public static void LogError(object message, Object context) { Write("Error: ", message); }
    public static void LogException(Exception exception) { Write("Error: ", exception); }

    static void Write(string prefix, object message)
    {
        string line = prefix + (message == null ? "Null" : message.ToString());
        Console.Out.WriteLine(line);
        logged?.Invoke(line);
    }
}
