/// <summary>
/// One configured ad: the provider type shown at a place, the seconds before that place shows
/// another ad, and the provider's data (the AdMob ad unit id).
/// </summary>
public class VideoAdEvent
{
    public AdType type;
    public VideoAdsPlace place;
    public float interval;
    public string data;
}
