// Stand-in for UnityEngine's SerializeField attribute (plain, not Unity): a marker; Instantiate copies every field anyway.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
