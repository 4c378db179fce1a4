/*
 * A flipper that, while pressed, moves its Rigidbody2D to the set angle every frame and plays the
 * flipper sound whenever Pressed is set to true.
 */
using UnityEngine;

public class Paddle : MonoBehaviour
{
    public float angle;

    private bool pressed;

    public bool Pressed
    {
        get { return pressed; }
        set
        {
            pressed = value;
            if (pressed)
            {
                SoundUtils.PlaySound(SoundFxManager.instance.pinballFlipper);
            }
        }
    }

    private void Update()
    {
        if (pressed)
        {
            GetComponent<Rigidbody2D>().MoveRotation(angle);
        }
    }
}
