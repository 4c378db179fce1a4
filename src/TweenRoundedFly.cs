using System;
using UnityEngine;

/// <summary>
/// Flies an object from one local position to another along a rounded arc (the path bulges sideways,
/// most at the middle of the flight).
/// </summary>
public class TweenRoundedFly : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Vector3 straight = Vector3.Lerp(from, to, factor);
        Vector3 path = to - from;
        Vector3 side = new Vector3(-path.y, path.x) * (0.25f * 4f * factor * (1f - factor));
        transform.localPosition = straight + side;
    }

    public static TweenRoundedFly Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenRoundedFly tween = Begin<TweenRoundedFly>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}
