// Stand-in for UnityEngine.MonoBehaviour (plain, not Unity): messages found by reflection (private too) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
    bool awoken;
    bool enableSent;
    internal bool started;

    internal bool running
    {
        get { return enableSent && !isDestroyed; }
    }

    bool objectRuns
    {
        get { return !isDestroyed && owner != null && owner.runs; }
    }

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (routine == null)
        {
            return null;
        }
        if (!objectRuns)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        return Coroutine.Start(this, routine);
    }

    public void StopCoroutine(Coroutine routine)
    {
        if (routine != null && ReferenceEquals(routine.owner, this))
        {
            routine.finished = true;
        }
    }

    // Awake on first activation, then OnEnable/OnDisable as needed.
    internal void SyncActivation()
    {
        if (objectRuns && !awoken)
        {
            awoken = true;
            Send("Awake");
        }
        bool wanted = objectRuns && enabledValue;
        if (wanted != enableSent)
        {
            enableSent = wanted;
            Send(wanted ? "OnEnable" : "OnDisable");
        }
        if (!objectRuns)
        {
            Coroutine.StopAll(this);
        }
    }

    internal void SendDestroyMessages()
    {
        if (enableSent)
        {
            enableSent = false;
            Send("OnDisable");
        }
        if (awoken)
        {
            awoken = false;
            Send("OnDestroy");
        }
        Coroutine.StopAll(this);
    }

    internal bool HasMessage(string methodName)
    {
        return FindMethod(GetType(), methodName, 0) != null;
    }

    // An IEnumerator result runs as a coroutine.
    internal void Send(string methodName, params object[] args)
    {
        // Every message that returns an IEnumerator runs as a coroutine here. Unity allows this
        // for Start but reports a script error for Awake, Update, LateUpdate and FixedUpdate.
        if (Call(this, methodName, args) is IEnumerator routine)
        {
            StartCoroutine(routine);
        }
    }

    // Exceptions are logged, as Unity does.
    internal static object Call(object target, string methodName, object[] args)
    {
        MethodInfo method = FindMethod(target.GetType(), methodName, args.Length);
        try
        {
            return method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException ?? e);
        }
        catch (ArgumentException e)
        {
            Debug.LogException(e);
        }
        return null;
    }

    // Most derived first; a method may take the argument or ignore it.
    static MethodInfo FindMethod(Type type, string methodName, int argCount)
    {
        var key = (type, methodName, argCount);
        if (!methods.TryGetValue(key, out MethodInfo found))
        {
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != typeof(UnityEditor.EditorWindow); t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition && m.GetParameters().Length <= argCount).ToArray();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? candidates.FirstOrDefault();
            }
            methods[key] = found;
        }
        return found;
    }
}
