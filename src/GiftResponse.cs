/*
 * A gift's type with its payload kept as a raw string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GiftResponse
{
    public GiftType type;
    public string data;
}
