using System;
using System.Collections.Generic;
using UnityEngine;

public class TextAnimation : MonoBehaviour
{
    public Timer destroyTimer;
    public float animDuration;
    public Action onFinished;
    public void SetText(string text, bool x = false) { }
    public void SetFontSize(float size) { }
    public void UpdateInitialPosition(Vector3 position) { }
    public void StartAnimation(bool big) { }
    public void SetPosition(Vector3 position) { }
    public void SetColor(int color) { }
    public void Reset() { }
}
