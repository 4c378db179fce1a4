/// <summary>
/// Enumerates campaign color modes: default, shadow, static and reversed.
/// </summary>
public enum CampaignColorKind
{
	Default,
	Shadow,
	Static,
	Reversed
}
