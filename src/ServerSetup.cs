/// <summary>
/// Static lobby connection settings: a version, a REST base address and a servers URL.
/// </summary>
public static class ServerSetup
{
    internal static string LobbyVersion = "1";
    internal static string LobbyServerAddress = "http://gdb.vascogames.example:8080/cop/rest/";
    public static readonly string LobbyServersUrl = string.Empty;
}
