using System;
using System.Collections.Generic;
using UnityEngine;

public class BonusResponse
{
    public RewardType rewardType;
    public int day;
    public BonusType bonusType;
    public ArtifactKind GetArtifactKind() { return default; }
}
