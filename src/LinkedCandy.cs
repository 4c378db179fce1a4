using System;
using System.Collections.Generic;
using UnityEngine;

public class LinkedCandy : BaseColorCandy
{
    public void Kill() { }
}
