using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the level logic: the level's counters, and the calls that popups and the HUD make on it.
/// </summary>
public abstract class GameLogicAbstract : MonoBehaviour
{
    protected int score;
    protected int moves;
    protected int MoveLimit;
    protected int TimeLimit;
    protected bool gameStarted;
    protected float passedTime;
    protected bool gameFinished;
    protected int startingRubies;
    public LevelConfigAbstract DevLevel;

    public int Score
    {
        get { return score; }
    }

    public int MovesLeft
    {
        get { return MoveLimit - moves; }
    }

    protected void Awake()
    {
        The.gameLogic = this as GameLogic;
        startingRubies = Wealth.Get(WealthType.RUBIES);
    }

    public abstract void Lose(LostCondition lostCondition, Action closeButtonAction = null);
    public abstract void CastBooster(SpellKind spellKind);
    public abstract bool IsSpellAvailable(SpellKind spell);
    public abstract bool CanPopupsPauseGame();
}
