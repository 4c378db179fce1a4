using System;
using System.Collections.Generic;
using UnityEngine;

public static class Music
{
    public static void Play(MusicTrackKind track, bool loop) { }
}
