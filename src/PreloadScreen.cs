/*
 * Preload screen component with a static slot for its prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PreloadScreen : MonoBehaviour
{
    public static PreloadScreen prefab;
}
