// Stand-in for UnityEngine.WaitForSeconds (plain, not Unity): a coroutine yielding it waits this many seconds of game (scaled) time.
namespace UnityEngine;

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
