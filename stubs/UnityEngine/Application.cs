// Stand-in for UnityEngine.Application (plain, not Unity): a playing player (not the editor) on a settable platform.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }

    public static class Application
    {
        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static RuntimePlatform platform { get; private set; } = RuntimePlatform.LinuxPlayer;

        // The last URL OpenURL was asked to open (null if none).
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
}
