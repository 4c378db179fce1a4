using System;
using System.Collections.Generic;
using UnityEngine;

public class CampaignSetup
{
    public Campaign GetNextCampaign(Campaign campaign) { return default; }
}
