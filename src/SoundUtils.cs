using System;
using System.Collections.Generic;
using UnityEngine;

public static class SoundUtils
{
    public static void PlaySound(AudioClip clip, float volume = 1f) { }
}
