/*
 * Plays real levels in the game scene. PlayedLevel records the game's log and gives tests helpers
 * to find candies, tap popup buttons and wait for log lines. Start resets globals, seeds Unity's
 * random generator with PlayCommand.Seed so a level plays the same way each run, loads a shipped
 * file or builds a level from letter rows, and runs one frame. Tests then act through Land, taps
 * and simulated input, and check ordered log lines, scores, colours and saves. Dispose removes the
 * log handler and resets bot, cheats and the game kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A test that plays a level in the example's scene, with the game's log at hand.
/// </summary>
public abstract class PlayedLevel : IDisposable
{
    /// <summary>
    /// Holds every log line in the order it was written. Tests compare positions with IndexOf, so
    /// this order matters.
    /// </summary>
    internal readonly List<string> log = new List<string>();

    public void Dispose()
    {
        // log.Add here makes a delegate equal to the one added in Start, because it has the same
        // target and method, so the subscription is removed.
        Debug.logged -= log.Add;
        GlobalSetup.bot = GlobalSetup.cheats = false;
        The.gameKind = GameKind.Dev;
    }

    /// <summary>
    /// The example's scene playing the level (a shipped file, or rows with a letter per cell, G R Y V for
    /// Green0..Violet3, '.' empty), after its first frame.
    /// </summary>
    internal GameLogic Start(GameKind kind, bool bot, string file, int moves = 5, int target = 100000, params string[] rows)
    {
        TestScene.Ui();
        // Both are cleared so that each test starts without progress or scene logic left by an
        // earlier one.
        The.progress = null;
        The.scenesLogic = null;
        GlobalSetup.CheckProjectSettings();
        GlobalSetup.bot = bot;
        UnityEngine.Random.InitState(PlayCommand.Seed);
        // The handler is attached before the level loads, so lines written while loading, such as
        // "Loaded level", are recorded.
        Debug.logged += log.Add;
        LevelConfig level = file != null ? LevelConfig.Deserialize(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels", file)))
            : GameObject.CreatePrefab("Level").AddComponent<LevelConfig>();
        if (file == null)
        {
            level.WinCondition = WinCondition.EmptyCells;
            level.TargetEmptyCells = LevelConfig.Columns;
            level.MoveLimit = moves;
            level.TargetScore = target;
            // IndexOf gives 0..3 and one is added to the enum, so 'Y' gives 2 and then
            // (ColorKind)3. A letter not in "GRYV" gives -1 + 1 = 0.
            level.rows = rows.Select(r => new Row { cells = r.Select(c => c == '.' ? null : new CellConfig { startItem = ItemKind.Normal, startColor = (ColorKind)"GRYV".IndexOf(c) + 1 }).ToList() }).ToList();
        }
        GameLogic logic = GameScene.Play(level, kind);
        // One frame lets the objects made by Play run their start-up before the test acts.
        TestScene.Frames(1);
        return logic;
    }

    internal static CandyObject Candy(int row, int column)
    {
        // Candies without a Cell are skipped. First throws when no candy sits at that row and
        // column.
        return Object.FindObjectsOfType(typeof(CandyObject)).Cast<CandyObject>().First(c => c.Cell != null && c.Cell.row == row && c.Cell.column == column);
    }

    /// <summary>
    /// A click on the button of the one open popup of type T.
    /// </summary>
    internal static void Tap<T>(string button) where T : IngamePopup
    {
        // Single throws when no popup of type T is open or when several are, so a tap can't reach
        // the wrong popup.
        Object.FindObjectsOfType(typeof(T)).Cast<Component>().Single().transform.Find(button).SendMessage("OnClick");
    }

    internal void RunUntil(string line)
    {
        // Waits at most 900 frames and stops early once a line starts with the given text. It
        // never fails by itself, so the caller's asserts decide.
        for (int i = 0; i < 900 && !log.Any(l => l.StartsWith(line)); i++) TestScene.Frames(1);
    }

}

[Collection("Game")]
public class GameplayTests : PlayedLevel
{
    private static void Land(GameLogic logic, int column, ColorKind color, int by)
    {
        // The landing x is column - 8, so column 8 lands at x 0. The candy at row 0, column "by"
        // is passed as the one that was hit, with the shot moving up.
        logic.LandCandy(new Vector3(column - 8, 0), color, ItemKind.Normal, Candy(0, by).gameObject, Vector2.up);
    }

    [Fact]
    public void ShippedLevelIsLostAfterThePreLoseOfferWithALifeSpent()
    {
        Start(GameKind.Campaign, true, "lose.json");

        Assert.True(GameScene.RunToEnd(PlayCommand.MaxFrames));
        // This asserts that the pre-lose offer closes before the loss is logged.
        Assert.True(log.IndexOf("Popup PreLoseSpellPopup closed") < log.IndexOf("Warning: Lose: MovesOut"));
        Assert.Contains("Popup LiveLostPopup closed", log);
        // Losing the level costs exactly one life from the maximum.
        Assert.Equal(The.rubySetup.MaxLives - 1, Wealth.Get(WealthType.LIVES));
    }

    [Fact]
    public void PreLoseCastWithoutBoosterOpensTheBoosterShop()
    {
        Start(GameKind.Campaign, true, "lose.json");
        RunUntil("Popup MissionPopup shown");
        Tap<MissionPopup>("closeButton");
        RunUntil("Popup PreLoseSpellPopup shown");

        Tap<PreLoseSpellPopup>("castButton");

        Assert.Contains("Popup BuySpellPopup shown", log);
    }

    [Fact]
    public void TwoDoNotBurnThreeDoAndTheFifthMatchInARowScoresDouble()
    {
        // Pairs sit at columns 0-1, 3-4, 6-7, 9-10 and 12-13, with a lone Y at column 16.
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "RR.GG.YY.VV.RR..Y");

        // A yellow landing at column 15 makes only two yellows, so nothing burns and the score
        // stays 0.
        Land(logic, 15, ColorKind.Yellow2, 16);
        Assert.Equal(0, logic.Score);
        Assert.Equal(ColorKind.Yellow2, Candy(0, 15).GetColor());
        var matches = new[] { (2, 1, ColorKind.Red1), (5, 4, ColorKind.Green0), (8, 7, ColorKind.Yellow2), (11, 10, ColorKind.Violet3), (14, 13, ColorKind.Red1) };
        // Each landing completes a three, for example Red at column 2 next to columns 0 and 1. The
        // score steps are 30, 45, 60 and 75, growing by 15. The fifth step would be 90 and is
        // doubled to 180, giving 390.
        Assert.Equal(new[] { 30, 75, 135, 210, 390 }, matches.Select(m => { Land(logic, m.Item1, m.Item3, m.Item2); return logic.Score; }));
        // Double mode is switched on after the fourth burn, the violet one, and so before the
        // fifth match.
        Assert.True(log.IndexOf("SetDoubleScoreMode") > log.LastIndexOf("Burn Violet3 at [0,11]"));
    }

    [Fact]
    public void BurnDropsTheGroupItHeldAndKeepsWhatHangsOnTheTop()
    {
        // The two yellows in column 0 of rows 1 and 2 hang under the reds. The green at [0,5] is
        // part of the top row.
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "RR...G", "Y", "Y");

        Land(logic, 2, ColorKind.Red1, 1);

        // Burning the three reds drops both yellows, the lower one first, as free bodies. The
        // green stays where it is.
        Assert.Equal(new[] { "Fall Yellow2 from [2,0]", "Fall Yellow2 from [1,0]" }, log.Where(l => l.StartsWith("Fall")));
        Assert.Equal(2, Object.FindObjectsOfType(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Count(b => !b.isKinematic));
        Assert.Equal(ColorKind.Green0, Candy(0, 5).GetColor());
    }

    [Theory]
    [InlineData(2, 3, "1,2 1,3 2,2 2,4 3,2 3,3")]
    [InlineData(1, 3, "0,3 0,4 1,2 1,4 2,3 2,4")]
    public void NeighboursOfEvenAndOddRows(int row, int column, string expected)
    {
        // Four one-cell rows give the grid enough rows. Note that Cell takes the column first and
        // the row second.
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "R", "R", "R", "R");
        List<string> found = new List<string>();

        // An even row, for example row 2 column 3, has neighbours at columns 2-3 in rows 1 and 3.
        // An odd row, for example row 1 column 3, has them at columns 3-4.
        logic.ForEachNeighbour(new Cell(column, row), c => found.Add(c.row + "," + c.column));

        // The results are sorted as strings, so the order of the visits doesn't matter.
        Assert.Equal(expected, string.Join(" ", found.OrderBy(s => s)));
    }

    [Fact]
    public void ClearingTheTopRowWinsAndStartsThePinball()
    {
        Start(GameKind.Dev, true, null, 3, 100000, "RR");

        RunUntil("Starting pinball with");

        Assert.Contains("Burn Red1 at [0,0]", log);
        Assert.Contains("Starting pinball", log);
    }

    [Theory]
    [InlineData(SpellKind.SuperAim)]
    [InlineData(SpellKind.AdditionalBall)]
    [InlineData(SpellKind.ExplosiveBall)]
    [InlineData(SpellKind.AddMoves)]
    public void BoosterIsCastOnlyFromStock(SpellKind kind)
    {
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "RG");
        // The state holds the moves left, the bullet count and two spell flags. A booster's effect
        // changes at least one of these.
        Func<string> state = () => logic.MovesLeft + " " + Object.FindObjectsOfType(typeof(Bullet)).Length + " "
            + logic.IsSpellAvailable(SpellKind.SuperAim) + " " + logic.IsSpellAvailable(SpellKind.ExplosiveBall);
        string before = state();

        // With no boosters in stock, the cast must change nothing. After one is added, the same
        // cast must change the state.
        logic.CastBooster(kind);
        Assert.Equal(before, state());
        GlobalLogic.AddBoosters(kind, 1);
        logic.CastBooster(kind);

        Assert.NotEqual(before, state());
    }

    [Fact]
    public void ChangeColorSwapsTheBallsAndSpellsWaitWhileTheirEffectHolds()
    {
        GameLogic logic = Start(GameKind.Dev, false, null, 5, 100000, "RG");
        TestScene.Frames(5);
        // Two of each kind are added so that a spell can be cast twice.
        foreach (SpellKind kind in Enum.GetValues<SpellKind>()) GlobalLogic.AddBoosters(kind, 2);
        // The state is one digit per spell in enum order, 1 when available. Then come the bullets
        // sorted by x, with X for a special one.
        Func<string> state = () => string.Concat(Enum.GetValues<SpellKind>().Select(k => logic.IsSpellAvailable(k) ? 1 : 0)) + " " + string.Join(" ",
            Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>().OrderBy(b => b.transform.position.x).Select(b => b.IsSpecial() ? "X" : b.Color.ToString()));
        // Token 0 is the digits, so token 2 is the second bullet by x. This is the spare before
        // any cast.
        string spare = state().Split(' ')[2];

        logic.CastBooster(SpellKind.ExplosiveBall);
        TestScene.Frames(1);
        // The loaded ball has become special, the spare is unchanged, and one spell flag is 0
        // while the effect holds.
        Assert.Equal("1101 X " + spare, state());
        // A click on the spare swaps the two balls. After this all four spells are available
        // again.
        Input.SetMousePosition(Camera.main.WorldToScreenPoint(logic.SpareBullet.position));
        Input.SetMouseButton(0, true);
        TestScene.Frames(1);
        Assert.Equal("1111 " + spare + " X", state());
        logic.CastBooster(SpellKind.SuperAim);
        logic.CastBooster(SpellKind.AdditionalBall);
        // After SuperAim and one AdditionalBall cast, only the first flag is 0. The second
        // AdditionalBall cast clears the second flag too.
        Assert.StartsWith("0111", state());
        logic.CastBooster(SpellKind.AdditionalBall);
        Assert.StartsWith("0011", state());
    }

    [Theory]
    [InlineData(true, false, false, "Starting pinball")]
    [InlineData(true, true, true, "Warning: Lose: ManualLost")]
    [InlineData(true, false, true, "Popup PreLoseSpellPopup shown")]
    [InlineData(false, false, false, "Score 0, stars 0, moves left 3, Clear 4 more top cells")] // cheats off: the game goes on
    public void CheatKeysF11WinCtrlShiftF11LoseShiftF11SpendTheMoves(bool cheats, bool ctrl, bool shift, string result)
    {
        Start(GameKind.Dev, true, null, 5, 100000, "RGYV", "VYGR");
        GlobalSetup.cheats = cheats;
        // KeyCode 0 takes the place of an unwanted modifier, so the array always has three keys to
        // press and release.
        KeyCode[] keys = new[] { KeyCode.F11, ctrl ? KeyCode.LeftControl : 0, shift ? KeyCode.LeftShift : 0 };
        Array.ForEach(keys, Input.PressKey);
        TestScene.Frames(1);
        Array.ForEach(keys, Input.ReleaseKey);

        RunUntil(result);

        Assert.Contains(result, log);
        // Cheats on logs one shot. With cheats off the bot keeps playing and logs a second one.
        Assert.Equal(cheats ? 1 : 2, log.Count(l => l.StartsWith("Shot")));
    }

    [Theory]
    [InlineData(GameKind.Dev, "NON Fixed random", 0)]
    [InlineData(GameKind.Campaign, "Loaded level", 100)]
    public void DevPlaysItsDevLevelOnADefaultSaveThatIsNotKept(GameKind kind, string line, int kept)
    {
        Start(kind, false, null, 5, 100000, "RG");
        // The gold is saved for Campaign and reads back as 100. A Dev game doesn't keep its save,
        // so the reload reads 0.
        The.progress.AddGold(100);

        Assert.Contains(log, l => l.StartsWith(line));
        Assert.Equal(ColorKind.Green0, Candy(0, 1).GetColor());
        Assert.Equal(kept, Progress.Load().GetCurrentGold());
    }
}
