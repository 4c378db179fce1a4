// Stand-in for UnityEngine.YieldInstruction (plain, not Unity): base of the things a coroutine can yield.
namespace UnityEngine;

public class YieldInstruction
{
}
