// Stand-in for UnityEngine's RequireComponent attribute (plain, not Unity): GameObject.AddComponent adds the required component first.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
    public readonly Type requiredComponent;

    public RequireComponent(Type requiredComponent)
    {
        this.requiredComponent = requiredComponent;
    }
}
