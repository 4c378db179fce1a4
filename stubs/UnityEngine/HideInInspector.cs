// Stand-in for UnityEngine's HideInInspector attribute (plain, not Unity): a marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
