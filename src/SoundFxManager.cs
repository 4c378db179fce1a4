/*
 * Holds the game's sound effect clips in public fields and exposes them through a static instance
 * set in Awake. Paddle and Scores read their clips through SoundFxManager.instance.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour
{
    internal static SoundFxManager instance;

    public AudioClip ballShoot;
    public AudioClip ballSwap;
    public AudioClip ballConnect;
    public AudioClip ballDisconnect;
    public AudioClip ballCollide;
    public AudioClip chainProgress;
    public AudioClip chainEnded;

    public AudioClip gameStart;
    public AudioClip gameWin;
    public AudioClip gameLost;
    public AudioClip star1Earned;
    public AudioClip star2Earned;
    public AudioClip star3Earned;

    public AudioClip ballsRemaining5;
    public AudioClip ballsRemainingLast;
    public AudioClip ballEnteredPot;

    public AudioClip pinballStart;
    public AudioClip pinballFlipper;
    public AudioClip pinballScored;
    public AudioClip pinballBallCollected;

    public AudioClip Explosion;

    private void Awake()
    {
        // Each Awake overwrites instance, so the most recently awakened manager is used; before
        // any Awake it is null.
        instance = this;
    }
}
