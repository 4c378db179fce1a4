using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A candy of one colour, counted among the board's colours.
/// </summary>
public class BaseColorCandy : CandyObject
{
    public virtual bool CanBurn()
    {
        return workflow == CandyWorkflow.OnBoard;
    }

    public bool FitColor(ColorKind color)
    {
        return this.color == color;
    }
}
