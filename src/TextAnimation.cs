using System;
using UnityEngine;

/// <summary>
/// A floating text on its UILabel. It rises and fades over animDuration from where it was when the animation
/// started, then runs onFinished and hides for GuiBase's pool to reuse; a big text grows in place instead and
/// is destroyed. With a destroyTimer the text stays until the timer ends, and then it is destroyed.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class TextAnimation : MonoBehaviour
{
    public Timer destroyTimer;
    public float animDuration = 1f;
    public float rise = 60f;
    public Action onFinished;

    private UILabel label;
    private Vector3 initialPosition;
    private float elapsed;
    private bool big;
    private bool animating;

    private void Awake()
    {
        label = GetComponent<UILabel>();
    }

    /// <summary>
    /// With restart the animation starts over, so a text that changes shows fresh.
    /// </summary>
    public void SetText(string text, bool restart = false)
    {
        label.text = text;
        if (restart) elapsed = 0f;
    }

    public void SetFontSize(float size)
    {
        label.fontSize = Mathf.RoundToInt(size);
    }

    public void UpdateInitialPosition(Vector3 position)
    {
        initialPosition = position;
    }

    public void StartAnimation(bool big)
    {
        this.big = big;
        initialPosition = transform.localPosition;
        elapsed = 0f;
        animating = true;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the text over a point of the game world.
    /// </summary>
    public void SetPosition(Vector3 position)
    {
        transform.position = GuiBase.FromWorldPositionToUI(position);
    }

    /// <summary>
    /// The colour of a ColorKind, given as its number.
    /// </summary>
    public void SetColor(int color)
    {
        label.color = EnumHelper.GetColor((ColorKind)color);
    }

    public void Reset()
    {
        animating = false;
        onFinished = null;
        destroyTimer = null;
        transform.localScale = Vector3.one;
        label.alpha = 1f;
    }

    private void Update()
    {
        if (destroyTimer != null && destroyTimer.IsEnded())
        {
            Destroy(gameObject);
            return;
        }
        if (!animating) return;
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / animDuration);
        if (big) transform.localScale = Vector3.one * (1f + t);
        else transform.localPosition = initialPosition + Vector3.up * (rise * t);
        label.alpha = 1f - t;
        if (t < 1f) return;
        animating = false;
        if (onFinished != null) onFinished();
        if (big) Destroy(gameObject);
        else if (destroyTimer == null) gameObject.SetActive(false);
    }
}
