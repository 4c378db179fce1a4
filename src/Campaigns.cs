using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's levels (the level prefabs that the levels' JSON gives), found by campaign and index.
/// </summary>
public class Campaigns
{
    public List<LevelConfig> levels = new List<LevelConfig>();

    public LevelConfigAbstract GetLevelByIndex(Campaign campaign, int levelIndex)
    {
        return levels.Find(level => level.Campaign == campaign && level.Index == levelIndex);
    }

    /// <summary>
    /// The campaign's levels in the order of their index.
    /// </summary>
    public List<LevelConfig> GetLevels(Campaign campaign)
    {
        return levels.Where(level => level.Campaign == campaign).OrderBy(level => level.Index).ToList();
    }
}
