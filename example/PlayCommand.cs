using System;
using System.IO;
using UnityEngine;

/// <summary>
/// `play <level file>`: the game's bot plays the level as a campaign level in the game scene, until the
/// game quits the scene; the game's log is the output. Runs are seeded, so each plays the same.
/// </summary>
public static class PlayCommand
{
    public const int Seed = 7;
    public const int MaxFrames = 30 * 60 * 10;

    public static int Run(string levelFile)
    {
        UnityEngine.Random.InitState(Seed);
        LevelConfig level = LevelConfig.Deserialize(File.ReadAllText(levelFile));
        GlobalSetup.CheckProjectSettings();
        // The host runs as an Android player with a test game id, so the ad network stand-in answers.
        Application.SetPlatform(RuntimePlatform.Android);
        The.config.unityVideoAdsGameId = "example";
        The.progress = Progress.Load();
        Console.WriteLine("play: " + levelFile + (ProgressLogic.IsLevelCompleted(level)
            ? ", completed before with " + ProgressLogic.GetStars(level) + " stars" : ", not completed yet"));
        GlobalSetup.bot = true;
        GameScene.Ui();
        GameScene.Play(level);
        bool ended = GameScene.RunToEnd(MaxFrames);
        Console.WriteLine(ended ? "play: the game quit the level after " + Host.frameCount + " frames" : "play: stopped at the frame cap");
        return ended ? 0 : 1;
    }
}
