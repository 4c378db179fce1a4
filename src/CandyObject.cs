using System;
using System.Collections.Generic;
using UnityEngine;

public class CandyObject : MonoBehaviour
{
    public bool chain;
    public Cell Cell { get; set; }
    public ColorKind GetColor() { return default; }
    public void AfterStart() { }
    public void AfterMove() { }
    public void Drop() { }
    public void EndPinball() { }
    public void BurnCoroutine() { }
    public bool OnPreHit() { return default; }
    public void OnHit(CandyObject landed) { }
    public void OnConnectNeighbour(CandyObject candy) { }
    public void OnConnectNeighbourAfterCheckBurn(CandyObject candy) { }
    public void OnNeighbourConnectAnimation(Vector3 localPosition) { }
}
