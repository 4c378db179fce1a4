/*
 * Passes press and release through to the linked paddle's Pressed property.
 */
using UnityEngine;

public class PaddleController : MonoBehaviour
{
    public Paddle paddle;

    private void OnPress(bool pressed)
    {
        paddle.Pressed = pressed;
    }
}
