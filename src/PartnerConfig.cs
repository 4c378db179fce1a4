using System;
using System.Collections.Generic;
using UnityEngine;

public class PartnerConfig
{
    public ShareImageSize shareImageSize;
    public Dictionary<PurchaseKind, ItemPrice> prices;
}
