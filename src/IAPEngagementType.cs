/// <summary>
/// Engagement modes: none, overlay, end card or automatic.
/// </summary>
public enum IAPEngagementType
{
	NONE,
	OVERLAY,
	END_CARD,
	AUTOMATIC
}
