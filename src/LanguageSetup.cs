using System;
using System.Collections.Generic;
using UnityEngine;

public class LanguageSetup
{
    public Language CurrentLanguage { get; set; }
}
