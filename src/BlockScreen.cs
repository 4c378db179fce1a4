using UnityEngine;

/// <summary>
/// Covers the screen while the game waits; StopAnimation takes it away.
/// </summary>
public class BlockScreen : MonoBehaviour
{
    public void StopAnimation()
    {
        Destroy(gameObject);
    }
}
