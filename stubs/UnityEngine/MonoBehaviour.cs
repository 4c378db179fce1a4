// Stand-in for UnityEngine.MonoBehaviour (plain, not Unity): messages found by reflection (private too) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        bool awoken;
        bool enableSent;
        internal bool started;

        // Active and enabled in a running scene object: gets Start, Update, LateUpdate and OnGUI.
        internal bool running
        {
            get { return enableSent && !isDestroyed; }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (isDestroyed || owner == null || !owner.runs)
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
                routine.Stop();
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.StopAll(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(this, null);
        }

        // Awake on the first activation, then OnEnable/OnDisable to match "enabled on a running object".
        internal void SyncActivation()
        {
            bool objectRuns = !isDestroyed && owner != null && owner.runs;
            if (objectRuns && !awoken)
            {
                awoken = true;
                Send("Awake");
                objectRuns = !isDestroyed && owner.runs;
            }
            bool wanted = objectRuns && enabledValue;
            if (wanted && !enableSent)
            {
                enableSent = true;
                Send("OnEnable");
            }
            else if (!wanted && enableSent)
            {
                enableSent = false;
                Send("OnDisable");
            }
            if (!objectRuns)
            {
                Coroutine.StopAll(this, null);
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
            Coroutine.StopAll(this, null);
        }

        internal bool HasMessage(string methodName)
        {
            return FindMethod(GetType(), methodName, 0) != null;
        }

        internal void Send(string methodName)
        {
            Send(methodName, Array.Empty<object>());
        }

        // Invokes the message if this class chain has it; exceptions are logged, as Unity does. An IEnumerator result runs as a coroutine.
        internal void Send(string methodName, object[] args)
        {
            MethodInfo method = FindMethod(GetType(), methodName, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }

        // Most derived declaration first; with one argument a one-parameter method is preferred, else a parameterless one.
        static MethodInfo FindMethod(Type type, string methodName, int argCount)
        {
            var key = (type, methodName, argCount);
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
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
}
