// Stand-in for Unity Log Viewer's Reporter (small working replacement written from the game's calls): collects log messages and draws the last ones.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public List<string> logs = new List<string>();

    private void OnEnable()
    {
        Debug.logged += OnLogged;
    }

    private void OnDisable()
    {
        Debug.logged -= OnLogged;
    }

    private void OnLogged(string message)
    {
        logs.Add(message);
    }

    public void OnGUIDraw()
    {
        for (int i = Math.Max(0, logs.Count - 50); i < logs.Count; i++)
        {
            GUILayout.Label(logs[i]);
        }
    }
}
