// Stand-in for UnityEngine's ExecuteInEditMode attribute (plain, not Unity): a marker with no effect here.
using System;

namespace UnityEngine;

public sealed class ExecuteInEditMode : Attribute
{
}
