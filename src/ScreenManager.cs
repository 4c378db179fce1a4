using System;
using System.Collections.Generic;
using UnityEngine;

public class ScreenManager
{
    public void ResizeScreen() { }
}
