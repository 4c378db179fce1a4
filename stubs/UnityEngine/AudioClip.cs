// Stand-in for UnityEngine.AudioClip (plain, not Unity): a named sound asset that plays nothing.
namespace UnityEngine;

public sealed class AudioClip : Object
{
}
