// Stand-in for NGUI's TweenAlpha (small working replacement written from the game's calls): tweens the alpha of the object's UIPanel or UIWidget.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        float alpha = from + (to - from) * factor;
        UIPanel panel = GetComponent<UIPanel>();
        UIWidget widget = GetComponent<UIWidget>();
        if (panel != null) panel.alpha = alpha;
        else if (widget != null) widget.alpha = alpha;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        UIWidget widget = go.GetComponent<UIWidget>();
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = panel != null ? panel.alpha : widget != null ? widget.alpha : 1f;
        tween.to = alpha;
        return tween;
    }
}
