// Stand-in for UnityEngine's ParticleSystem (plain, not Unity): counts the particles it was asked to emit; shows nothing.
namespace UnityEngine;

public sealed class ParticleSystem : Component
{
    public int emitted { get; private set; }

    public void Emit(int count)
    {
        emitted += count;
    }
}
