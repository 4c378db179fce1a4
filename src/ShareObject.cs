using System.Collections.Generic;
using System.Linq;

/// <summary>
/// What the player shares: the action, its picture and the parameters of its text.
/// </summary>
public class ShareObject
{
    public readonly ShareActionTypes actionType;
    public readonly string photoUrl;
    public readonly Dictionary<string, string> parameters;
    public int currentHeroLevel;
    public PurchaseKind itemType;

    public ShareObject(ShareActionTypes actionType, string photoUrl, Dictionary<string, string> parameters)
    {
        this.actionType = actionType;
        this.photoUrl = photoUrl;
        this.parameters = parameters;
    }

    public override string ToString()
    {
        return actionType + " " + photoUrl + " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value));
    }
}
