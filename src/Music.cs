using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The music: one track at a time. Nothing sounds here; it keeps the track it plays.
/// </summary>
public static class Music
{
    public static MusicTrackKind? track;
    public static bool loop;

    public static void Play(MusicTrackKind track, bool loop)
    {
        Music.track = track;
        Music.loop = loop;
        Debug.Log("Music " + track);
    }
}
