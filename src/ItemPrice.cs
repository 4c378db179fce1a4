using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemPrice
{
    public int baseRubies;
    public int bonusRubies;
}
