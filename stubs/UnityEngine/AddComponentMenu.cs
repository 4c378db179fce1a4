// Stand-in for UnityEngine's AddComponentMenu attribute (plain, not Unity): no effect here.
using System;

namespace UnityEngine;

public sealed class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName)
    {
    }
}
