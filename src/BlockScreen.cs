using System;
using System.Collections.Generic;
using UnityEngine;

public class BlockScreen : MonoBehaviour
{
    public void StopAnimation() { }
}
