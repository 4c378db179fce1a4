// Stand-in for UnityEditor.EditorWindow (plain, not Unity): a window of fixed size whose OnGUI the host draws with DrawGUI.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEditor;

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

    public void DrawGUI()
    {
        GUI.BeginFrame();
        MonoBehaviour.Call(this, "OnGUI", new object[0]);
        GUI.EndFrame();
    }
}
