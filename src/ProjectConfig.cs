using System;
using System.Collections.Generic;
using UnityEngine;

public class ProjectConfig
{
    public string adUnitId;
    public string firebaseAPIKey;
    public string firebaseDatabaseURL;
    public string gcmSenderId;
    public string googleAppId;
    public string unityVideoAdsGameId;
    public string contentUrl;
    public bool HasFlag(Flag flag) { return default; }
}
