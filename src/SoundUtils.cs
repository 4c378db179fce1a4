using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects. Nothing sounds here; the last clip played is kept (a clip left unassigned is skipped).
/// </summary>
public static class SoundUtils
{
    public static AudioClip lastPlayed;

    public static void PlaySound(AudioClip clip, float volume = 1f)
    {
        if (clip != null && volume > 0f)
        {
            lastPlayed = clip;
        }
    }
}
