/*
 * Plays levels through PlayedLevel's Start and checks, from the log and the score, the win flow,
 * the pinball bonus phase, the score tables and the flipper.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class WinTests : PlayedLevel
{
    [Fact]
    public void ShippedLevelIsWonAndStoredCompletedWithItsStars()
    {
        GameLogic logic = Start(GameKind.Campaign, true, "win.json");

        // RunToEnd returns true only if the level finishes within MaxFrames. The stars stored for
        // the level must equal the stars its final score earns, in the range 1 to 4.
        Assert.True(GameScene.RunToEnd(PlayCommand.MaxFrames));
        Assert.Contains("Popup WinLevelPopup closed", log);
        Assert.True(ProgressLogic.IsLevelCompleted(The.level));
        Assert.InRange(ProgressLogic.GetStars(The.level), 1, 4);
        Assert.Equal(ProgressLogic.GetStars(The.level, logic.Score), ProgressLogic.GetStars(The.level));
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1000, 2)]
    [InlineData(2000, 5)]
    [InlineData(3000, 5)]
    public void PinballReplaysCollectedBallsByStarsAndItsTimeoutEndsThem(int extraScore, int balls)
    {
        GameLogic logic = Start(GameKind.Dev, true, null, 1, 1000, "GRYV");
        // A one-unit pinball timeout keeps the pinball phase short enough to reach WinCoroutine.
        logic.pinballTimeout = 1;
        logic.AddScore(extraScore, logic.gameObject, ColorKind.Red1);
        GlobalSetup.cheats = true;
        Input.PressKey(KeyCode.F11);
        TestScene.Frames(1);
        Input.ReleaseKey(KeyCode.F11);

        // Gravity is zeroed only after the pinball start line is logged.
        RunUntil("Starting pinball with");
        Physics2D.gravity = Vector2.zero;
        RunUntil("WinCoroutine");

        Assert.Equal(5, log.Count(l => l.Contains(" pot: 250")));
        // Example: 0 extra score gives 0 balls, 1000 gives 2, and 2000 or 3000 gives 5. Every
        // replayed ball must log leaving the table, and no candy may remain.
        Assert.Contains("Starting pinball with:" + balls, log);
        Assert.Equal(balls, log.Count(l => l.EndsWith("out of the pinball table")));
        Assert.Empty(Object.FindObjectsOfType(typeof(CandyObject)));
    }

    [Fact]
    public void BallThroughZonesScoresTheirPointsUntilTheZoneThatEndsIt()
    {
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "GR");
        CandyObject ball = Candy(0, 0);
        ball.Drop();
        TestScene.Frames(60);
        int score = logic.Score;
        // With the board locked for pinball, the ball is put at spawn point 1. After 90 frames it
        // must be gone, having added exactly the middle box, blue arrow bottom and bottom border
        // scores.
        logic.PinballLock();
        ball.transform.position = logic.PinballSpawnPoints[1].position;
        ball.gameObject.SetActive(true);

        TestScene.Frames(90);

        Assert.True(ball == null);
        Assert.Equal(score + ScoresSetup.middleBoxScore + ScoresSetup.blueArrowBottomScore + ScoresSetup.bottomBorderScore, logic.Score);
        Animator hit = (Animator)Object.FindObjectsOfType(typeof(Animator))[0];
        Assert.Equal("Hit", hit.lastTrigger);
        Assert.Equal(30, hit.GetComponent<ParticleSystem>().emitted);
    }

    [Fact]
    public void ScoresForEachMappedTypeAndThrowsForOthers()
    {
        // Scores are listed in enum order, and a value just past each mapped range must throw.
        Assert.Equal(new[] { 5, 15, 100, 50, 25, 100, 5 }, Enum.GetValues<PinballScoresType>().Select(ScoresSetup.GetPinballScores));
        Assert.Equal(new[] { 250, 500, 1000 }, Enum.GetValues<CollectorType>().Select(ScoresSetup.GetCollectorScores));
        Assert.Throws<ArgumentOutOfRangeException>(() => ScoresSetup.GetPinballScores((PinballScoresType)7));
        Assert.Throws<ArgumentOutOfRangeException>(() => ScoresSetup.GetCollectorScores((CollectorType)3));
    }

    [Fact]
    public void FlipperPressTurnsThePaddleWithItsSound()
    {
        Start(GameKind.Dev, false, null, 5, 100000, "R");
        GameGui.instance.StartPinball();
        Paddle paddle = GameScene.flipper.GetComponent<PaddleController>().paddle;

        // After one frame of pressing, the paddle's z rotation must match its angle to three
        // decimal places, and the flipper sound must have played.
        GameScene.flipper.SendMessage("OnPress", true);
        TestScene.Frames(1);

        Assert.Equal(paddle.angle, paddle.transform.rotation.eulerAngles.z, 3);
        Assert.Equal("pinballFlipper", SoundUtils.lastPlayed.name);
    }
}
