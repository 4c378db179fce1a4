using UnityEngine;

/// <summary>
/// A pot below the board: a falling candy that enters it is collected for the pinball round and scores the
/// pot's collector points.
/// </summary>
public class Pot : MonoBehaviour
{
    public CollectorType type;
}
