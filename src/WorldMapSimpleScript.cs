using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapSimpleScript : MonoBehaviour
{
    public void Init() { }
    public void SetCampaign(Campaign campaign) { }
}
