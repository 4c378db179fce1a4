using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A candy: on the board in its cell, then burnt, or dropped to fall into a pot, from which it comes back as a
/// ball of the pinball round. The On... hooks let a kind of candy react to the balls that land by it.
/// </summary>
public class CandyObject : MonoBehaviour
{
    public bool chain;
    public float burnTime = 0.2f;
    protected ColorKind color;
    internal CandyWorkflow workflow;

    public Cell Cell { get; private set; }

    public ColorKind GetColor() { return color; }

    private string Name
    {
        get { return color == ColorKind.Random ? "Bonus ball" : color + " ball"; }
    }

    internal void Place(Cell cell, ColorKind color)
    {
        Cell = cell;
        this.color = color;
        workflow = CandyWorkflow.OnBoard;
        GetComponent<SpriteRenderer>().color = EnumHelper.GetColor(color);
        if (this is BaseColorCandy)
        {
            The.gameLogic.IncBallsByColor(color);
        }
    }

    /// <summary>
    /// The cell is empty at once, so the board's checks no longer see this candy, nor do shots.
    /// </summary>
    private void LeaveCell()
    {
        gameObject.layer = 0;
        if (Cell == null)
        {
            return;
        }
        if (this is BaseColorCandy)
        {
            The.gameLogic.DecBallsByColor(color);
        }
        Cell.candy = null;
        The.gameLogic.OnEmptyCell(Cell);
        Cell = null;
    }

    public virtual void AfterStart() { }
    public virtual void AfterMove() { }
    public virtual bool OnPreHit() { return true; }
    public virtual void OnConnectNeighbour(CandyObject candy) { }
    public virtual void OnConnectNeighbourAfterCheckBurn(CandyObject candy) { }

    public virtual void OnHit(CandyObject landed)
    {
        SoundUtils.PlaySound(SoundFxManager.instance.ballCollide);
    }

    /// <summary>
    /// A ball landed near: the candy is pushed a little away from it and springs back to its place.
    /// </summary>
    public virtual void OnNeighbourConnectAnimation(Vector3 localPosition)
    {
        if (Cell != null)
        {
            Vector3 home = Cell.localPosition;
            transform.localPosition = home + (home - localPosition).normalized * 0.1f;
            TweenPosition.Begin(gameObject, 0.15f, home);
        }
    }

    public virtual void BurnCoroutine()
    {
        Debug.Log("Burn " + color + " at " + Cell);
        LeaveCell();
        workflow = CandyWorkflow.None;
        StartCoroutine(Burn());
    }

    private IEnumerator Burn()
    {
        for (float t = 0; t < burnTime; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * (1 - t / burnTime);
            yield return null;
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// The candy leaves its cell (a bonus ball has none) and falls under gravity as a flying object, until
    /// a pot catches it or it falls past the bottom.
    /// </summary>
    public void Drop()
    {
        if (workflow == CandyWorkflow.Dropped)
        {
            return;
        }
        Debug.Log(Cell != null ? "Fall " + color + " from " + Cell : "Bonus ball");
        LeaveCell();
        workflow = CandyWorkflow.Dropped;
        TweenPosition tween = GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.enabled = false;
        }
        transform.parent = null;
        if (GetComponent<Collider2D>() == null)
        {
            gameObject.AddComponent<CircleCollider2D>();
        }
        (GetComponent<Rigidbody2D>() ?? gameObject.AddComponent<Rigidbody2D>()).isKinematic = false;
        The.gameLogic.IncObject();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        Pot pot = other.GetComponent<Pot>();
        if (pot == null || workflow != CandyWorkflow.Dropped)
        {
            return;
        }
        int points = ScoresSetup.GetCollectorScores(pot.type);
        Debug.Log(Name + " into the " + pot.type + " pot: " + points);
        workflow = CandyWorkflow.Pinball;
        The.gameLogic.AddCollectedBall(gameObject);
        The.gameLogic.AddScore(points, gameObject, color);
        SoundUtils.PlaySound(SoundFxManager.instance.ballEnteredPot);
        gameObject.SetActive(false);
        The.gameLogic.DecObject();
    }

    private void Update()
    {
        GameLogic logic = The.gameLogic;
        if (workflow == CandyWorkflow.Dropped && transform.position.y < logic.BottomBorder.position.y)
        {
            Debug.Log(Name + " fell past the pots");
            workflow = CandyWorkflow.None;
            logic.DecObject();
            Destroy(gameObject);
        }
        else if (workflow == CandyWorkflow.Pinball && Vector2.Distance(transform.position, logic.pinballBoundsCenter) > logic.pinballBoundsRadius)
        {
            EndPinball();
        }
    }

    /// <summary>
    /// A ball in play on the pinball table leaves it: the round's lock on it is let go, once.
    /// </summary>
    public void EndPinball()
    {
        if (workflow != CandyWorkflow.Pinball || !gameObject.activeSelf)
        {
            return;
        }
        Debug.Log(Name + " out of the pinball table");
        workflow = CandyWorkflow.None;
        The.gameLogic.PinballUnlock();
        Destroy(gameObject);
    }
}
