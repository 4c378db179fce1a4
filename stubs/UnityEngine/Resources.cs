// Stand-in for UnityEngine.Resources (plain, not Unity): Load returns what the host registered under that path, else null.
using System.Collections.Generic;

namespace UnityEngine;

public static class Resources
{
    static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

    public static void Register(string path, Object obj)
    {
        registered[path] = obj;
    }

    public static Object Load(string path)
    {
        return registered.TryGetValue(path, out Object obj) && obj != null ? obj : null;
    }
}
