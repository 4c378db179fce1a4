public enum ShareImageSize
{
    Original
}
