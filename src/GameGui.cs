using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's HUD: score, moves left, the goal of the win condition, stars and the booster buttons; in
/// the pinball round the flipper controls instead. What it shows is logged once a frame when it changes.
/// </summary>
public class GameGui : MonoBehaviour
{
    public static GameGui instance;
    public UILabel scoreLabel;
    public UILabel movesLabel;
    public UILabel goalLabel;
    public UILabel starsLabel;
    public UIButton[] boosterButtons;
    public GameObject pinballControls;

    private WinCondition winCondition;
    private int stars;
    private string logged;

    private void Awake()
    {
        instance = this;
        pinballControls.SetActive(false);
    }

    private void Start()
    {
        for (int i = 0; i < boosterButtons.Length; i++)
        {
            BoosterPanel.Register((SpellKind)i, boosterButtons[i]);
        }
    }

    /// <summary>
    /// The goal of the level's win condition, e.g. the top cells still to clear.
    /// </summary>
    internal static string GoalText()
    {
        WinCondition condition = The.level.WinCondition;
        int target = condition == WinCondition.Scores ? The.level.TargetScore : Mathf.Max(0, The.gameLogic.GetLeftEmptyCells());
        return string.Format(Localization.Get(condition == WinCondition.None ? "None" : "Goal" + condition), target);
    }

    public void SetWinCondition(WinCondition winCondition)
    {
        this.winCondition = winCondition;
        goalLabel.gameObject.SetActive(winCondition != WinCondition.None);
        Sync();
    }

    public void Sync()
    {
        int score = The.gameLogic.Score;
        scoreLabel.text = score.ToString();
        movesLabel.text = The.gameLogic.MovesLeft.ToString();
        goalLabel.text = GoalText();
        int newStars = ProgressLogic.GetStars(The.level, score);
        if (newStars > stars && newStars <= 3)
        {
            SoundFxManager fx = SoundFxManager.instance;
            SoundUtils.PlaySound(newStars == 1 ? fx.star1Earned : newStars == 2 ? fx.star2Earned : fx.star3Earned);
        }
        stars = newStars;
        starsLabel.text = stars.ToString();
    }

    public void StartPinball()
    {
        movesLabel.gameObject.SetActive(false);
        pinballControls.SetActive(true);
    }

    /// <summary>
    /// A top-row cell was emptied: the goal of clearing the top shows one fewer to go.
    /// </summary>
    public void SyncStarCount(Cell cell)
    {
        Sync();
    }

    private void LateUpdate()
    {
        string line = "Score " + scoreLabel.text + ", stars " + stars + (movesLabel.gameObject.activeSelf ? ", moves left " + movesLabel.text : "")
            + (winCondition == WinCondition.EmptyCells ? ", " + goalLabel.text : "");
        if (line != logged)
        {
            Debug.Log(logged = line);
        }
    }
}
