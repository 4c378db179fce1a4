/*
 * Maps bonus kinds to configured Bonus objects through a static table that the static constructor
 * builds once, before the class is first used. GetBonus then reads from that table, so all
 * instances share the same table and the same Bonus objects.
 */
using System.Collections.Generic;

public class BonusSetup : BonusSetupAbstract
{
    /// <summary>
    /// Only three kinds are registered, and the Event and TestEvent kinds have no entry.
    /// </summary>
    private static Dictionary<BonusKind, Bonus> bonuses;

    static BonusSetup()
    {
        // The chained rewards are seven ruby amounts that rise from 5 to 50.
        bonuses = new Dictionary<BonusKind, Bonus>
                      {
                          {
                              BonusKind.VipBonusRubies, 
                              new VipBonus("vipBonusRubies", new Reward(RewardType.RUBIES, 100))
                          },
                          {
                              BonusKind.ChainedBonus,
                              new ChainedBonus(
                                  "chainedBonus",
                                  new List<Reward>
                                  {
                                      new Reward(RewardType.RUBIES, 5),
                                      new Reward(RewardType.RUBIES, 10),
                                      new Reward(RewardType.RUBIES, 15),
                                      new Reward(RewardType.RUBIES, 20),
                                      new Reward(RewardType.RUBIES, 25),
                                      new Reward(RewardType.RUBIES, 30),
                                      new Reward(RewardType.RUBIES, 50)
                                  },
                                  7)
                          },
                          {
                              BonusKind.RegistrationBonus, 
                              new OneTimeBonus(
                                  "registrationBonus", new Reward(RewardType.RUBIES, 10))
                          }
                      };
    }

    /// <summary>
    /// Uses the dictionary indexer, so an unregistered kind such as Event10 throws
    /// KeyNotFoundException rather than returning null.
    /// </summary>
    public override Bonus GetBonus(BonusKind bonusKind)
    {
        return bonuses[bonusKind];
    }
}
