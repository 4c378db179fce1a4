using Boomlagoon.JSON;

/// <summary>
/// One analytics record: the first pair names the event, the others are its values.
/// </summary>
public class GameStat
{
    private JsonObject json = new JsonObject();

    public GameStat(string eventName)
    {
        json.Add("event", eventName);
    }

    public GameStat Add(string key, JSONValue value)
    {
        json.Add(key, value);
        return this;
    }

    public JsonObject SerializeJson()
    {
        return json;
    }
}
