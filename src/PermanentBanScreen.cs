using UnityEngine;

/// <summary>
/// The notice of a permanent ban: it has no way back into the game.
/// </summary>
public class PermanentBanScreen : MonoBehaviour
{

}
