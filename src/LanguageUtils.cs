using System;
using System.Collections.Generic;
using UnityEngine;

public static class LanguageUtils
{
    public static event Action onLanguageChange;
}
