/// <summary>
/// The level's result as an analytics event.
/// </summary>
public static class LevelStat
{
    /// <summary>
    /// Packs the arguments into one "level" GameStat and passes it to GameUpdate.Send. Each key
    /// matches its parameter except usedBoosters, which goes out as "boosters", and the two flags
    /// go out as 1 or 0.
    /// </summary>
    public static void CollectLevelStat(int levelIndexTotal, int score, int stars, string comment, bool win, bool replay, int usedBoosters, int startingRubies, int rubiesSpent, int rubies)
    {
        GameUpdate.Send(new GameStat("level")
            .Add("level", levelIndexTotal)
            .Add("score", score)
            .Add("stars", stars)
            .Add("comment", comment)
            .Add("win", win ? 1 : 0)
            .Add("replay", replay ? 1 : 0)
            .Add("boosters", usedBoosters)
            .Add("startingRubies", startingRubies)
            .Add("rubiesSpent", rubiesSpent)
            .Add("rubies", rubies));
    }
}
