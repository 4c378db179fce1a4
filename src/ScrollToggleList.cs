using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollToggleList : MonoBehaviour
{
    public Action onFinished;
    public void Add(List<GameObject> items) { }
}
