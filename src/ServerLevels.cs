/*
 * A global admin flag, false until something sets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ServerLevels
{
    public static bool admin;
}
