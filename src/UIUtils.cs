using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UIUtils
{
    private class TimeoutRunner : MonoBehaviour { }

    private static TimeoutRunner runner;
    private static readonly Dictionary<string, Coroutine> named = new Dictionary<string, Coroutine>();

    /// <summary>
    /// Runs action after the delay in game time (at the next frame for 0). With a name and unique, a
    /// pending timeout of that name is replaced.
    /// </summary>
    public static void SetTimeout(Action action, int milliseconds = 0, string name = null, bool unique = false, bool ignoreTimeScale = false)
    {
        if (runner == null)
        {
            runner = new GameObject("UIUtils.Timeouts").AddComponent<TimeoutRunner>();
        }
        Coroutine pending;
        if (name != null && unique && named.TryGetValue(name, out pending))
        {
            runner.StopCoroutine(pending);
        }
        Coroutine coroutine = runner.StartCoroutine(Timeout(action, milliseconds / 1000f, name));
        if (name != null) named[name] = coroutine;
    }

    private static IEnumerator Timeout(Action action, float seconds, string name)
    {
        if (seconds > 0) yield return new WaitForSeconds(seconds);
        else yield return null;
        if (name != null) named.Remove(name);
        action();
    }

    public static void SetEnabled(UIButton button, bool enabled)
    {
        button.isEnabled = enabled;
    }

    /// <summary>
    /// True for a live scene object, false for a prefab.
    /// </summary>
    public static bool IsGameObjectOnScene(GameObject go)
    {
        return Array.IndexOf(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), go) >= 0;
    }
}
