using System;
using System.Collections.Generic;
using UnityEngine;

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
    protected LevelConfigAbstract DevLevel;
    protected void Awake() { }
    public abstract void Lose(LostCondition lostCondition, Action closeButtonAction = null);
    public abstract void CastBooster(SpellKind spellKind);
    public abstract bool IsSpellAvailable(SpellKind spell);
    public abstract bool CanPopupsPauseGame();
}
