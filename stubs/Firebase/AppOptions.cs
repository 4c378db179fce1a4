// Stand-in for the early Firebase SDK's AppOptions (plain analytics-service stand-in): the settings an App is created with.
namespace Firebase;

public sealed class AppOptions
{
    public string APIKey { get; set; }
    public string DatabaseURL { get; set; }
    public string AppID { get; set; }
    public string MessageSenderID { get; set; }
}
