/// <summary>
/// What a level asks, besides the level before it, until it is unlocked: stars collected and keys from friends.
/// </summary>
public class LevelRequirements
{
    public int stars;
    public int keys;

    public bool IsKeys()
    {
        return keys > 0;
    }

    public bool IsMet(LevelConfigAbstract level)
    {
        return The.progress.GetCurrentStars() >= stars && ProgressLogic.GetKeys(level) >= keys;
    }
}
