/// <summary>
/// Share image sizes: original or 50x50.
/// </summary>
public enum ShareImageSize
{
    Original,
    Size50x50
}
