using System.Collections.Generic;

/// <summary>
/// The stats written to the reporter at once.
/// </summary>
public class GameUpdate
{
    /// <summary>
    /// The game's analytics reporter, created at start by Integration.Init.
    /// </summary>
    public static AbstractStatisticReporter reporter;

    public List<GameStat> stats = new List<GameStat>();

    public static void Send(params GameStat[] stats)
    {
        if (reporter != null) reporter.Write(new GameUpdate { stats = new List<GameStat>(stats) });
    }
}
