using System;
using System.Collections.Generic;
using UnityEngine;

public class ShareObject
{
    public int currentHeroLevel;
    public PurchaseKind itemType;
    public ShareObject(ShareActionTypes actionType, string photoUrl, Dictionary<string, string> parameters) { }
}
