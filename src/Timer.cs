using UnityEngine;

/// <summary>
/// A span of game time that ends the given number of seconds after it is made.
/// </summary>
public class Timer
{
    private readonly float end;

    public Timer(float seconds)
    {
        end = Time.time + seconds;
    }

    public bool IsEnded()
    {
        return Time.time >= end;
    }
}
