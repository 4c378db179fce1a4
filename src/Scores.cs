/*
 * A pinball scoring zone. When a candy enters its trigger, the zone awards its type's score with
 * that candy's object and color, and emits 30 particles if set. It then either plays the collected
 * sound and ends the candy's pinball run, or plays the scored sound.
 */
using UnityEngine;

internal class Scores : MonoBehaviour
{
    public PinballScoresType type;
    public bool killsBall;
    public ParticleSystem particles;

    public void OnTriggerEnter2D(Collider2D col)
    {
        CandyObject candyObject = col.GetComponent<CandyObject>();
        if (candyObject != null)
        {
            The.gameLogic.AddScore(ScoresSetup.GetPinballScores(type), candyObject.gameObject, candyObject.GetColor());
            if (particles != null)
            {
                particles.Emit(30);
            }
            if (killsBall)
            {
                SoundUtils.PlaySound(SoundFxManager.instance.pinballBallCollected);
                candyObject.EndPinball();
            }
            else {
                SoundUtils.PlaySound(SoundFxManager.instance.pinballScored);
            }
        }
    }
}
