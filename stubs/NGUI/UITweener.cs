// Stand-in for NGUI's UITweener (small working replacement written from the game's calls): a tween over game time with delay, easing, styles and onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public Method method;
    public Style style;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float elapsed;

    private void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < delay) return;
        float t = duration > 0f ? (elapsed - delay) / duration : 1f;
        if (style == Style.Loop)
        {
            Sample(t - (float)Math.Floor(t), false);
        }
        else if (style == Style.PingPong)
        {
            t %= 2f;
            Sample(t <= 1f ? t : 2f - t, false);
        }
        else if (t < 1f)
        {
            Sample(t, false);
        }
        else
        {
            Sample(1f, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    public void Sample(float factor, bool isFinished)
    {
        float f = Math.Clamp(factor, 0f, 1f);
        switch (method)
        {
            // These quadratic and smoothstep curves differ from NGUI, whose EaseIn, EaseOut and
            // EaseInOut are sine-based.
            case Method.EaseIn: f = f * f; break;
            case Method.EaseOut: f = 1f - (1f - f) * (1f - f); break;
            case Method.EaseInOut: f = f * f * (3f - 2f * f); break;
        }
        OnUpdate(f, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void ResetToBeginning()
    {
        // This stub only zeroes the clock; NGUI's ResetToBeginning also samples the start value at
        // once.
        elapsed = 0f;
    }

    public void PlayForward()
    {
        enabled = true;
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        UITweener tween = go.GetComponent<T>();
        if (tween == null) tween = (UITweener)go.AddComponent(typeof(T));
        tween.duration = duration;
        tween.ResetToBeginning();
        tween.enabled = true;
        return (T)tween;
    }
}
