/*
 * Supplies Unity audio clips for getting the first, second and third stars.
 */
using UnityEngine;

public interface ISoundFxManager
{
    AudioClip GetGotStar1();

    AudioClip GetGotStar2();

    AudioClip GetGotStar3();
}
