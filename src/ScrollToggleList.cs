using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages shown one at a time: a click turns to the next page, and onFinished runs after the last one.
/// </summary>
public class ScrollToggleList : MonoBehaviour
{
    public Action onFinished;
    private List<GameObject> pages = new List<GameObject>();
    private int current;

    public void Add(List<GameObject> items)
    {
        foreach (GameObject item in items)
        {
            GameObject page = NGUITools.AddChild(gameObject, item);
            page.SetActive(pages.Count == current);
            pages.Add(page);
        }
    }

    private void OnClick()
    {
        if (current < pages.Count)
        {
            pages[current].SetActive(false);
        }
        current++;
        if (current < pages.Count)
        {
            pages[current].SetActive(true);
        }
        else if (onFinished != null)
        {
            onFinished();
        }
    }
}
