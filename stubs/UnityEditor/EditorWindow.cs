// Stand-in for UnityEditor.EditorWindow (plain, not Unity): a window of fixed size whose OnGUI the host draws with DrawGUI.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityEditor
{
    public class EditorWindow : UnityEngine.Object
    {
        static readonly Dictionary<Type, EditorWindow> open = new Dictionary<Type, EditorWindow>();

        public Rect position { get; set; } = new Rect(0f, 0f, 1000f, 800f);

        public static T GetWindow<T>() where T : EditorWindow, new()
        {
            if (!open.TryGetValue(typeof(T), out EditorWindow window))
            {
                window = new T { name = typeof(T).Name };
                open[typeof(T)] = window;
            }
            return (T)window;
        }

        public void Repaint()
        {
        }

        // Host side: one OnGUI pass.
        public void DrawGUI()
        {
            GUI.BeginFrame();
            try
            {
                for (Type t = GetType(); t != typeof(EditorWindow); t = t.BaseType)
                {
                    MethodInfo onGui = t.GetMethod("OnGUI", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (onGui != null)
                    {
                        onGui.Invoke(this, null);
                        break;
                    }
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            finally
            {
                GUI.EndFrame();
            }
        }
    }
}
