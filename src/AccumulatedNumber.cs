/*
 * Sums added amounts into a running total shown by a sibling TextAnimation, resizing the text and
 * restarting its one-second expiry on each addition.
 */
using UnityEngine;

public class AccumulatedNumber : MonoBehaviour
{
    TextAnimation textAnimation;
    float number = 0;

    public string format = "-{0:0.}";

    void Awake()
    {
        textAnimation = GetComponent<TextAnimation>();
        format = Localization.Get(format);
    }

    public bool IsExpired()
    {
        return textAnimation.destroyTimer.IsEnded();
    }

    public void Add(float add)
    {
        number = number + add;

        if (number > float.Epsilon)
        {
            // Each doubling of the total adds 5 points: a total of 5 gives 20, and a total of 10
            // gives 25.
            textAnimation.SetFontSize(20 + 5 * Mathf.Log(number / 5.0f, 2));
        }

        textAnimation.destroyTimer = new Timer(1.0f);
        textAnimation.SetText(string.Format(format, number), true);
    }

    public void UpdatePosition(Vector3 position)
    {
        textAnimation.UpdateInitialPosition(position);
    }
}
