// Stand-in for UnityEngine.Application (plain, not Unity): a playing player (not the editor) on a settable platform.
namespace UnityEngine;

public enum RuntimePlatform
{
    WindowsEditor = 7,
    IPhonePlayer = 8,
    Android = 11,
    LinuxPlayer = 13,
}

public static class Application
{
    public static bool isEditor { get; }
    public static bool isPlaying { get; } = true;

    public static RuntimePlatform platform { get; private set; } = RuntimePlatform.LinuxPlayer;

    public static string lastOpenedURL;

    public static void SetPlatform(RuntimePlatform value)
    {
        platform = value;
    }

    public static void OpenURL(string url)
    {
        lastOpenedURL = url;
        Debug.Log("OpenURL: " + url);
    }
}
